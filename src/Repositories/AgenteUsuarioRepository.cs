/*
 * Keeps agent users in agenteusuarios, each tied to an agent through agente_id. Every read reuses
 * one SELECT that joins agentes for its nomefantasia. The single-row lookups by id, cpfcnpj,
 * celular and email all go through ObterUm, which appends a fixed condition on @valor. Incluir
 * takes the key from seq_agenteusuarios through ProximoId and writes it into the object before
 * inserting.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;
using System.Data;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório dos Usuários de Agente, com o nome fantasia do agente
    /// </summary>
    public class AgenteUsuarioRepository : RepositoryBase, IAgenteUsuarioRepository
    {
        #region [ Atributos ]

        /// <summary>
        /// Includes the senha and token columns, so every read returns them with the user. The
        /// inner join drops users whose agent row is missing.
        /// </summary>
        private const string Consulta = @"SELECT u.usuario_id, u.nome, u.cpfcnpj, u.email, u.celular, u.senha, u.token, u.ativo, u.agente_id, a.nomefantasia AS Agente
              FROM agenteusuarios u
              JOIN agentes a ON a.agente_id = u.agente_id";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public AgenteUsuarioRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public void Incluir(AgenteUsuarios usuario)
        {
            using (IDbConnection conexao = Conexao())
            {
                // Set before the insert, so the caller's object carries the new key.
                usuario.Usuario_Id = ProximoId(conexao, "seq_agenteusuarios");
                conexao.Execute(@"INSERT INTO agenteusuarios (usuario_id, nome, cpfcnpj, email, celular, senha, token, ativo, agente_id)
                                  VALUES (@Usuario_Id, @Nome, @CPFCNPJ, @Email, @Celular, @Senha, @Token, @Ativo, @Agente_Id)", usuario);
            }
        }

        /// <summary>
        /// Overwrites every column with the object's values, senha and token included. A property
        /// left null on the object becomes null in the row.
        /// </summary>
        public void Alterar(AgenteUsuarios usuario)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute(@"UPDATE agenteusuarios SET nome = @Nome, cpfcnpj = @CPFCNPJ, email = @Email, celular = @Celular, senha = @Senha,
                                         token = @Token, ativo = @Ativo, agente_id = @Agente_Id
                                   WHERE usuario_id = @Usuario_Id", usuario);
        }

        public void Excluir(AgenteUsuarios usuario)
        {
            using (IDbConnection conexao = Conexao())
                conexao.Execute("DELETE FROM agenteusuarios WHERE usuario_id = @Usuario_Id", usuario);
        }

        public IEnumerable<AgenteUsuarios> ObterAll()
        {
            using (IDbConnection conexao = Conexao())
                return conexao.Query<AgenteUsuarios>(Consulta + " ORDER BY u.nome");
        }

        public IEnumerable<AgenteUsuarios> ObterByAgente(int agente_id)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.Query<AgenteUsuarios>(Consulta + " WHERE u.agente_id = @agente_id ORDER BY u.nome", new { agente_id });
        }

        public AgenteUsuarios Obter(int usuario_id)
        {
            return ObterUm("u.usuario_id = @valor", usuario_id);
        }

        /// <summary>
        /// Returns the first matching row, or null. The query has no ORDER BY, so when several
        /// users share the value, it does not define which row comes back.
        /// </summary>
        public AgenteUsuarios ObterByCpfCnpj(string cpfCnpj)
        {
            return ObterUm("u.cpfcnpj = @valor", cpfCnpj);
        }

        public AgenteUsuarios ObterByCelular(string celular)
        {
            return ObterUm("u.celular = @valor", celular);
        }

        public AgenteUsuarios ObterByEmail(string email)
        {
            return ObterUm("u.email = @valor", email);
        }

        #endregion [ Métodos Públicos ]

        #region [ Métodos Privados ]

        private AgenteUsuarios ObterUm(string condicao, object valor)
        {
            using (IDbConnection conexao = Conexao())
                return conexao.QueryFirstOrDefault<AgenteUsuarios>(Consulta + " WHERE " + condicao, new { valor });
        }

        #endregion [ Métodos Privados ]
    }
}
