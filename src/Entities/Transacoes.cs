/*
 * TransacoesCT adds Transacao_Ct_Id, NumeroCt and ValCt on top of every Transacoes property, and
 * Transacoes itself holds plain properties with no logic. C# allows the derived class to be
 * declared before its base.
 */
using ObroLor.Backoffice.Business.Enums;
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade para Grid de Cartão Tranporte com Cabeçalho e Detalhe
    /// </summary>
    public class TransacoesCT : Transacoes
    {
        #region [ Propriedades ]
        public string Transacao_Ct_Id { get; set; }
        public string NumeroCt { get; set; }
        public decimal ValCt { get; set; }

        #endregion [ Propriedades ]
    }
    /// <summary>
    /// Classe de entidade da Transacoes
    /// </summary>
    public class Transacoes
    {
        #region [ Propriedades ]

        public decimal Transacao_Id { set; get; }
        public DateTime Data { set; get; }
        /// <summary>
        /// Canal, like MeioPagamento, is an enum stored beside a separate description string that
        /// is filled independently.
        /// </summary>
        public Canal Canal { set; get; }
        public string CanalDesc { set; get; }
        public decimal Dispositivo_Id { set; get; }
        public string Dispositivo { set; get; }
        /// <summary>
        /// Unlike in Dispositivos, TipoDispDesc here is a plain settable string and is not derived
        /// from TipoDisp.
        /// </summary>
        public int TipoDisp { set; get; }
        public string TipoDispDesc { set; get; }
        /// <summary>
        /// Agente_Id, AgenteTipo_Id, Usuario_Id and Caixa_Id are nullable, while Dispositivo_Id is
        /// not.
        /// </summary>
        public decimal? Agente_Id { set; get; }
        public string Agente { set; get; }
        public decimal? AgenteTipo_Id { set; get; }
        public string AgenteTipo { set; get; }
        public decimal? Usuario_Id { set; get; }
        public string Usuario { set; get; }
        public decimal? Caixa_Id { set; get; }
        public string Caixa { set; get; }
        public decimal ValDin { set; get; }
        public decimal ValDeb { set; get; }
        public decimal ValCred { set; get; }
        public decimal ValPix { set; get; }
        public decimal ValBoleto { set; get; }
        /// <summary>
        /// ValTransacao is stored rather than computed from ValDin through ValBoleto.
        /// </summary>
        public decimal ValTransacao { set; get; }
        public MeioPagamento MeioPagamento { set; get; }
        public string MeioPagamentoDesc { set; get; }
        public int Tipo { set; get; }
        public string TipoDesc { set; get; }
        public int Situacao { set; get; }
        public string SituacaoDesc { set; get; }
        public decimal Parceiro_Id { set; get; }
        public decimal AtmCaixa_Id { set; get; }
        public int Reembolsado { set; get; }
        public int Reembolso { set; get; }
        public string Nsu { set; get; }
        /// <summary>
        /// Conciliado_Adiq is an Int16, unlike the int Conciliado of AdiqTransacao.
        /// </summary>
        public Int16 Conciliado_Adiq { set; get; }
        public string Id_Transacao_Adiq { set; get; }
        public decimal ValorTaxa_Adiq { set; get; }
        #endregion [ Propriedades ]
    }
}
