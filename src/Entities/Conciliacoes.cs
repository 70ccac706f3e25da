/*
 * Holds one Conciliacoes row as plain settable properties with no logic.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade das Conciloacoes
    /// </summary>
    public class Conciliacoes
    {
        #region [ Propriedades ]

        public string Id { set; get; } 
        public string Status { set; get; }
        public string MeioPagamento { set; get; }
        public string Bandeira { set; get; }
        public decimal ValorBruto { set; get; }
        public decimal ValorLiquido { set; get; }
        public System.DateTime DataHora { set; get; }
        public string Nsu { set; get; }
        public string Autorizacao { set; get; }
        public string CartaoMask { set; get; }
        public string SerialDispositivo { set; get; }
        public string NomePagador { set; get; }
        /// <summary>
        /// Conciliado is a bool here, whereas AdiqTransacao stores its Conciliado as an int.
        /// </summary>
        public bool Conciliado { set; get; }
        /// <summary>
        /// Transacao stays null until it is assigned, so readers must check it before using its
        /// fields.
        /// </summary>
        public TransacoesCT Transacao { set; get; }

        #endregion [ Propriedades ]
    }
}
