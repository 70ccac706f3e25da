/*
 * Holds one TransacoesAppTef row as plain settable properties with no logic.
 */
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade do RecargaTef
    /// </summary>
    public class TransacoesAppTef
    {
        #region [ Propriedades ]

        /// <summary>
        /// Has the same fields as TransacoesTef except Transacao_Tef_Id, so Transacao_Id is its
        /// only id property.
        /// </summary>
        public decimal Transacao_Id { set; get; }
        public string Autorizacao { set; get; }
        /// <summary>
        /// DataAutorizacao is a non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataAutorizacao { set; get; }
        public string IdTransacao { set; get; }
        public string Instituicao { set; get; }
        public string ModPagamento { set; get; }
        public string NsuHost { set; get; }
        public string NsuSitef { set; get; }
        public string NomePortador { set; get; }
        public string NumeroCartao { set; get; }

        #endregion [ Propriedades ]
    }
}
