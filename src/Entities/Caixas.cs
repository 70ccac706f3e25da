/*
 * MeioPagamentos pairs an int Id with a Descricao. Caixas holds one Caixas record as plain
 * properties with no logic, and CaixasTitulos extends it.
 */
using ObroLor.Backoffice.Business.Enums;
using System;

namespace ObroLor.Backoffice.Business.Entities
{
    public class MeioPagamentos
    {
        public int Id { get; set; }
        public string Descricao { get; set; }

        public MeioPagamentos() { }
    }

    /// <summary>
    /// Classe de entidade do Caixa do Atm
    /// </summary>
    public class Caixas
    {
        #region [ Propriedades ]

        public decimal Caixa_Id { set; get; }
        public decimal AgenteTipo_Id { set; get; }
        public string AgenteTipo { set; get; }
        public decimal Agente_Id { set; get; }
        public string Agente { set; get; }
        public decimal Usuario_Id { set; get; }
        public string Usuario { set; get; }
        public int Dispositivo_Id { set; get; }
        public string Dispositivo { set; get; }
        public DateTime DataAbertura { set; get; }
        /// <summary>
        /// DataFch and Caixa_Fcht_Id are nullable, so either may be absent.
        /// </summary>
        public DateTime? DataFch { set; get; }
        public int FchAut { set; get; }
        public decimal? Caixa_Fcht_Id { set; get; }
        public decimal ValDin { set; get; }
        public decimal ValDeb { set; get; }
        public decimal ValCred { set; get; }
        /// <summary>
        /// ValTotal is stored rather than computed from ValDin, ValDeb and ValCred, so it matches
        /// them only if the code filling it keeps it so.
        /// </summary>
        public decimal ValTotal { set; get; }
        public decimal ValComissao { set; get; }
        public decimal? Identificador { set; get; }
        /// <summary>
        /// Situacao is typed as the CaixaSituacao enum, while SituacaoDesc is a separate string
        /// that is set on its own.
        /// </summary>
        public CaixaSituacao Situacao { set; get; }
        public string SituacaoDesc { set; get; }
        #endregion [ Propriedades ]

    }
}
