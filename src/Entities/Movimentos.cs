/*
 * Holds one Movimentos record as plain settable properties with no logic. AgenteContaCorrente
 * extends it.
 */
using ObroLor.Backoffice.Business.Enums;
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade dos Movimentos
    /// </summary>
    public class Movimentos
    {
        #region [ Propriedades ]

        public decimal Mov_Id { set; get; }
        public decimal MovTipo_Id { set; get; }
        public string MovTipo { set; get; }
        public decimal Agente_Id { set; get; }
        public string Agente { set; get; }
        public DateTime DataMov { set; get; }
        public DateTime DataLanc { set; get; }
        public string DC { set; get; }
        public decimal Valor { set; get; }
        /// <summary>
        /// Valor, ValorD and ValorC are three independent amounts, and DC is a free string, so
        /// nothing here ties them together.
        /// </summary>
        public decimal ValorD { set; get; }
        public decimal ValorC { set; get; }
        public decimal Identificador { set; get; }
        public string Historico { set; get; }
        /// <summary>
        /// Caixa_Fcht_Id, Caixa_Fcht_Tit_Id and Dispositivo_Id are nullable, so a record may have
        /// none of these links.
        /// </summary>
        public decimal? Caixa_Fcht_Id { set; get; }
        public decimal? Caixa_Fcht_Tit_Id { set; get; }
        public int Consolidado { set; get; }
        public decimal? Dispositivo_Id { set; get; }
        #endregion [ Propriedades ]
    }
}
