/*
 * Holds one Pessoas record as plain properties with no logic.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade para Pessoa
    /// </summary>
    public class Pessoas
    {
        #region [ Propriedades ]

        public decimal IdPessoa { set; get; }
        public string NomeRSocial { set; get; }
        /// <summary>
        /// Natureza is a decimal and NaturezaDesc a separate string, and the two are set
        /// independently.
        /// </summary>
        public decimal Natureza { set; get; }
        public string NaturezaDesc { set; get; }
        public string CPFCNPJ { set; get; }
        public string NomeFantasia { set; get; }

        #endregion [ Propriedades ]
    }
}
