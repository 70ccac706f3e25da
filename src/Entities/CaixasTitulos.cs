/*
 * Extends Caixas, so each CaixasTitulos object carries every Caixas property besides its own
 * fields. Those fields are plain properties with no logic.
 */
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade dos Títulos do Caixa do Atm
    /// </summary>
    public class CaixasTitulos : Caixas
    {
        #region [ Propriedades ]

        public decimal Caixa_Fcht_Tit_Id { set; get; }
        public DateTime DataGeracao { set; get; }
        public DateTime DataEmissao { set; get; }
        public DateTime DataVencimento { set; get; }
        public decimal ValorTx { set; get; }
        public decimal Valor { set; get; }
        public string Linha_Digitavel { set; get; }
        public string Codigo_Barra_Numerico { set; get; }
        public string Caminho_Boleto { set; get; }
        public int Pago { set; get; } //0=Não;1=Sim
        public string PagoDesc { set; get; } //Campo para exibição
        public int Vencido { set; get; } //0=Não;1=Sim
        public string VencidoDesc { set; get; }//Campo para exibição
        /// <summary>
        /// DataPagamento and DataBaixa are nullable, while Pago is a separate int, so nothing
        /// forces a date to exist when Pago is 1.
        /// </summary>
        public DateTime? DataPagamento { set; get; }
        public DateTime? DataBaixa { set; get; }
        public decimal? Identificador_Geracao { set; get; }
        public decimal? Identificador_Pagamento { set; get; }
        /// <summary>
        /// ValorPago is stored apart from Valor and ValorTx and is not derived from them.
        /// </summary>
        public decimal ValorPago { set; get; }

        #endregion [ Propriedades ]
    }
}
