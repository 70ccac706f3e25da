/*
 * Reads people from the pessoas table: all of them, those of one natureza, or one by id. Every
 * query goes through one private helper, which also fills in the display text of the natureza.
 */
using Dapper;
using ObroLor.Backoffice.Business.Contracts;
using ObroLor.Backoffice.Business.Entities;
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Core.Extension;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ObroLor.Backoffice.Business.Repositories
{
    /// <summary>
    /// Repositório de Pessoas
    /// </summary>
    public class PessoaRepository : RepositoryBase, IPessoaRepository
    {
        #region [ Atributos ]

        private const string Consulta = "SELECT idpessoa, nomersocial, natureza, cpfcnpj, nomefantasia FROM pessoas";

        #endregion [ Atributos ]

        #region [ Construtores ]

        public PessoaRepository(string connectionString) : base(connectionString) { }

        #endregion [ Construtores ]

        #region [ Métodos Públicos ]

        public IEnumerable<Pessoas> Obter()
        {
            return Consultar(Consulta + " ORDER BY nomersocial", null);
        }

        public IEnumerable<Pessoas> Obter(PessoaNatureza natureza)
        {
            // The enum is sent as its int value, which is what the natureza column is compared
            // with.
            return Consultar(Consulta + " WHERE natureza = @natureza ORDER BY nomersocial", new { natureza = (int)natureza });
        }

        public Pessoas Obter(int id)
        {
            // Returns null when no person has this id.
            return Consultar(Consulta + " WHERE idpessoa = @id", new { id }).FirstOrDefault();
        }

        #endregion [ Métodos Públicos ]

        #region [ Métodos Privados ]

        private List<Pessoas> Consultar(string sql, object parametros)
        {
            using (IDbConnection conexao = Conexao())
            {
                // ToList loads the rows while the connection is still open. Each Natureza number
                // is then cast to PessoaNatureza, and its GetDescription text is stored in
                // NaturezaDesc.
                List<Pessoas> pessoas = conexao.Query<Pessoas>(sql, parametros).ToList();
                foreach (Pessoas pessoa in pessoas)
                    pessoa.NaturezaDesc = ((PessoaNatureza)pessoa.Natureza).GetDescription();
                return pessoas;
            }
        }

        #endregion [ Métodos Privados ]
    }
}
