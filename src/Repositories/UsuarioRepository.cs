/*
 * Reads and updates back-office users in the usuarios table and lists the access items a user
 * holds in a module, running Dapper over connections returned by the base class's Conexao. Each
 * lookup appends one WHERE clause to the shared Consulta column list and returns the first
 * matching row mapped to Usuarios, or null when no row matches. Alterar writes the user row and an
 * audit row to usuarioslog inside one transaction, so both are committed together or neither is.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using Utils.Classes;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos Usuários do back-office, do log de suas alterações e de seus direitos de acesso
    /// </summary>
    public class UsuarioRepository : RepositoryBase, IUsuarioRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Column list shared by the three Obter overloads. Dapper maps each column to the Usuarios
        /// property of the same name.
        /// </summary>
        private const string Consulta = "SELECT idusuario, login, nomecompleto, senha, situacao, altsenhaprxlogin, tipoacesso, cpf, email FROM usuarios";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public UsuarioRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public Usuarios Obter(int idUsuario)
        {
            // Dapper opens a closed connection itself for the query. QueryFirstOrDefault gives
            // null when no user has that id.
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<Usuarios>(Consulta + " WHERE idusuario = @idUsuario", new { idUsuario });
        }

        /// <summary>
        /// login and senha are both compared exactly as stored, so a wrong password gives null just
        /// as an unknown login does.
        /// </summary>
        public Usuarios Obter(string login, string senha)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<Usuarios>(Consulta + " WHERE login = @login AND senha = @senha", new { login, senha });
        }

        /// <summary>
        /// There is no ORDER BY, so if several rows share a login, the first row the database
        /// returns is used.
        /// </summary>
        public Usuarios Obter(string login)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<Usuarios>(Consulta + " WHERE login = @login", new { login });
        }

        public void Alterar(decimal idEmpresaLogada, decimal idUsuarioLogado, string userHostName, string url, Usuarios usuario)
        {
            using (IDbConnection conexao = Conexao())
            {
                // BeginTransaction needs an open connection, and Dapper's automatic opening does
                // not apply to it.
                conexao.Open();
                using (IDbTransaction transacao = conexao.BeginTransaction())
                {
                    // Dapper binds @Login, @IdUsuario and the other parameters from the Usuarios
                    // properties of the same names. Passing transacao makes the update part of the
                    // same unit as the log insert.
                    conexao.Execute(@"UPDATE usuarios SET login = @Login, nomecompleto = @NomeCompleto, senha = @Senha, situacao = @Situacao,
                                             altsenhaprxlogin = @AltSenhaPrxLogin, tipoacesso = @TipoAcesso, cpf = @CPF, email = @Email
                                       WHERE idusuario = @IdUsuario", usuario, transacao);
                    // The log id comes from ProximoId on seq_usuarioslog, read on the same
                    // connection and transaction. DateTime.Now records the application's local
                    // clock, not the database's.
                    conexao.Execute(@"INSERT INTO usuarioslog (usuariolog_id, idusuario, idempresalogada, idusuariologado, userhostname, url, datahora)
                                      VALUES (@id, @idUsuario, @idEmpresaLogada, @idUsuarioLogado, @userHostName, @url, @dataHora)",
                                    new
                                    {
                                        id = ProximoId(conexao, "seq_usuarioslog", transacao),
                                        idUsuario = usuario.IdUsuario,
                                        idEmpresaLogada,
                                        idUsuarioLogado,
                                        userHostName,
                                        url,
                                        dataHora = DateTime.Now
                                    }, transacao);
                    // Without Commit, disposing the transaction at the end of the using block
                    // rolls back both the update and the log row.
                    transacao.Commit();
                }
            }
        }

        public IEnumerable<ItemAcesso> ObterDireitos(int idEmpresaLogada, int idUsuarioLogado, string siglaModulo)
        {
            // Returns only items that are granted to the user in that company through
            // usuariosdireitos and that belong to the module, sorted by sigla. The result is empty
            // when nothing is granted. Dapper's Query is buffered by default, so the rows are read
            // before the connection is disposed.
            using (IDbConnection conexao = Conexao())
                return conexao.Query<ItemAcesso>(@"SELECT i.sigla, i.descricao
                                                     FROM itensacesso i
                                                     JOIN usuariosdireitos d ON d.sigla = i.sigla
                                                    WHERE d.idempresa = @idEmpresaLogada AND d.idusuario = @idUsuarioLogado AND i.siglamodulo = @siglaModulo
                                                    ORDER BY i.sigla", new { idEmpresaLogada, idUsuarioLogado, siglaModulo });
        }

        #endregion [ Métodos Públicos ]
    }
}
