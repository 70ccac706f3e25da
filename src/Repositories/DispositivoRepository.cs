/*
 * Reads and writes device rows in the dispositivos table through Dapper, on a new PostgreSQL
 * connection from the base class that each method disposes on return. Inclusion takes the key from
 * the seq_dispositivos sequence and writes it onto the entity before the insert, so the caller
 * sees the new id afterwards. The three reads share one SELECT that left-joins agenteusuarios to
 * bring in the autonomous user's name, and each adds only an ORDER BY or a WHERE clause.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório de Dispositivos, com o nome do usuário autônomo
    /// </summary>
    public class DispositivoRepository : RepositoryBase, IDispositivoRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// The LEFT JOIN keeps devices with no usuarioautonomo_id, or with no matching user, and
        /// gives them a null UsuarioAutonomo_Nome. Because d.* returns every column of
        /// dispositivos, each column maps by name onto a Dispositivos property, and Dapper skips
        /// any column with no matching property.
        /// </summary>
        private const string Consulta = @"SELECT d.*, u.nome AS UsuarioAutonomo_Nome
              FROM dispositivos d
              LEFT JOIN agenteusuarios u ON u.usuario_id = d.usuarioautonomo_id";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public DispositivoRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public void Incluir(Dispositivos dispositivo)
        {
            using (IDbConnection conexao = Conexao())
            {
                // The id is drawn before the insert and assigned to the entity, which the INSERT
                // then reads as @Dispositivo_Id. nextval is not undone when the insert fails, so a
                // failed call still uses up a number.
                dispositivo.Dispositivo_Id = ProximoId(conexao, "seq_dispositivos");
                // Dapper binds each @name to the dispositivo property with the same name, so
                // renaming either the property or the placeholder breaks the binding.
                conexao.Execute(@"INSERT INTO dispositivos (dispositivo_id, descricao, idpais, uf, idmunicipio, municipio, logradouro, numero, bairro, complemento, cep,
                                         lat, lng, serial, idparceiro_bil, idusuario_bil, recdin, recdeb, reccred, valminsangria, situacao, valmaxsangria,
                                         recdincel, recdebcel, reccredcel, tipodisp, integradortef, telasempreligada, imprecibocliente, usuarioautonomo_id,
                                         recpix, tempo_sessao, tamanhobobina, contadorbobina, suportecelular, suporteemail, tokenbobina,
                                         percentualalertabobina, senhatrocabobina, alertabobinaaviso, alertabobinafim)
                                  VALUES (@Dispositivo_Id, @Descricao, @IdPais, @UF, @IdMunicipio, @Municipio, @Logradouro, @Numero, @Bairro, @Complemento, @CEP,
                                         @LAT, @LNG, @Serial, @IdParceiro_Bil, @IdUsuario_Bil, @RecDin, @RecDeb, @RecCred, @ValMinSangria, @Situacao, @ValMaxSangria,
                                         @RecDinCel, @RecDebCel, @RecCredCel, @TipoDisp, @IntegradorTEF, @TelaSempreLigada, @ImpReciboCliente, @UsuarioAutonomo_Id,
                                         @RecPix, @Tempo_Sessao, @TamanhoBobina, @ContadorBobina, @SuporteCelular, @SuporteEmail, @TokenBobina,
                                         @PercentualAlertaBobina, @SenhaTrocaBobina, @AlertaBobinaAviso, @AlertaBobinaFim)", dispositivo);
            }
        }

        /// <summary>
        /// Overwrites every listed column of the row whose dispositivo_id equals the entity's id,
        /// so any field left unset on the entity is written with its default. When no row matches,
        /// nothing changes and no error is raised.
        /// </summary>
        public void Alterar(Dispositivos dispositivo)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute(@"UPDATE dispositivos SET descricao = @Descricao, idpais = @IdPais, uf = @UF, idmunicipio = @IdMunicipio, municipio = @Municipio,
                                         logradouro = @Logradouro, numero = @Numero, bairro = @Bairro, complemento = @Complemento, cep = @CEP, lat = @LAT, lng = @LNG,
                                         serial = @Serial, idparceiro_bil = @IdParceiro_Bil, idusuario_bil = @IdUsuario_Bil, recdin = @RecDin, recdeb = @RecDeb,
                                         reccred = @RecCred, valminsangria = @ValMinSangria, situacao = @Situacao, valmaxsangria = @ValMaxSangria,
                                         recdincel = @RecDinCel, recdebcel = @RecDebCel, reccredcel = @RecCredCel, tipodisp = @TipoDisp,
                                         integradortef = @IntegradorTEF, telasempreligada = @TelaSempreLigada, imprecibocliente = @ImpReciboCliente,
                                         usuarioautonomo_id = @UsuarioAutonomo_Id, recpix = @RecPix, tempo_sessao = @Tempo_Sessao,
                                         tamanhobobina = @TamanhoBobina, contadorbobina = @ContadorBobina, suportecelular = @SuporteCelular,
                                         suporteemail = @SuporteEmail, tokenbobina = @TokenBobina, percentualalertabobina = @PercentualAlertaBobina,
                                         senhatrocabobina = @SenhaTrocaBobina, alertabobinaaviso = @AlertaBobinaAviso, alertabobinafim = @AlertaBobinaFim
                                   WHERE dispositivo_id = @Dispositivo_Id", dispositivo);
        }

        /// <summary>
        /// Only Dispositivo_Id is read from the entity, and an id that matches no row deletes
        /// nothing.
        /// </summary>
        public void Excluir(Dispositivos dispositivo)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute("DELETE FROM dispositivos WHERE dispositivo_id = @Dispositivo_Id", dispositivo);
        }

        public IEnumerable<Dispositivos> Obter()
        {
            using (IDbConnection conexao = Conexao())
                return conexao.Query<Dispositivos>(Consulta + " ORDER BY d.descricao");
        }

        /// <summary>
        /// Returns null when no device has this id.
        /// </summary>
        public Dispositivos Obter(int id)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<Dispositivos>(Consulta + " WHERE d.dispositivo_id = @id", new { id });
        }

        /// <summary>
        /// Returns null when no device has this serial.
        /// </summary>
        public Dispositivos Obter(string serial)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<Dispositivos>(Consulta + " WHERE d.serial = @serial", new { serial });
        }

        #endregion [ Métodos Públicos ]
    }
}
