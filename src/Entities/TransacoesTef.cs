/*
 * Holds one TransacoesTef row as plain settable properties with no logic. It carries
 * Transacao_Tef_Id plus a Transacao_Id of the same decimal type as Transacoes.Transacao_Id.
 */
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de Entidade do Atm_Transacao_TEF
    /// </summary>
    public class TransacoesTef
    {
        #region [ Propriedades ]

        public decimal Transacao_Tef_Id { set; get; }
        public decimal Transacao_Id { set; get; }
        /// <summary>
        /// Each text field is a string that stays null until it is set.
        /// </summary>
        public string Autorizacao { set; get; }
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
