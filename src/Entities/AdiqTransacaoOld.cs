/*
 * Holds the same Adiq_Transacao fields as AdiqTransacao under upper-case names, without
 * ConciliadoDesc and with no logic.
 */
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade do Adiq_Transacao
    /// </summary>
    public class AdiqTransacaoOld
    {
        #region [ Propriedades ]

        public decimal ADIQTRANSACAO_ID { set; get; }
        public string IDTRANSACAO { set; get; }
        public string MEIOPAGAMENTO { set; get; }
        public DateTime DATAHORA { set; get; }
        public string BANDEIRA { set; get; }
        public string NSU { set; get; }
        public string CARTAO { set; get; }
        public string NOMEPAGADOR { set; get; }
        public decimal VALBRUTO { set; get; }
        public decimal VALLIQUIDO { set; get; }
        public decimal VALTAXA { set; get; }
        /// <summary>
        /// Spelled DADATAHORAREG here, where AdiqTransacao has DataHoraReg. Code that matches the
        /// two classes by name would therefore not pair this property.
        /// </summary>
        public DateTime DADATAHORAREG { set; get; }
        public int CONCILIADO { set; get; }
        public decimal? ATMTRANSACAO_ID { set; get; }
        public decimal? RECARGA_ID { set; get; }
        #endregion [ Propriedades ]
    }
}
