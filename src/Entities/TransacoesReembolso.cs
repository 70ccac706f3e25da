/*
 * Holds one TransacoesReembolso row as plain properties, linking two transaction ids with a
 * Usuario_Id and a DataHora.
 */
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de Entidade do Transacao_Reembolso
    /// </summary>
    public class TransacoesReembolso
    {
        #region [ Propriedades ]

        /// <summary>
        /// All ids are non-nullable decimals, so an unset one reads as 0.
        /// </summary>
        public decimal Transacao_Reembolso_Id { set; get; }
        public decimal Transacao_Id { set; get; }
        public decimal Transacao_Reembolsada_Id { set; get; }
        public decimal Usuario_Id { set; get; }
        public DateTime DataHora { set; get; }

        #endregion [ Propriedades ]
    }
}
