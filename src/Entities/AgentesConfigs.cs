/*
 * Holds one AgentesConfigs record as plain settable properties. It combines identifying fields
 * like those of Agentes with decimal amounts and int settings.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade de Agentes
    /// </summary>
    public class AgentesConfigs
    {
        #region [ Propriedades ]

        public decimal Agente_Id { set; get; }
        public string AgenteTipo { set; get; }
        public decimal IdPessoa { set; get; }
        public string Pessoa { set; get; }
        public string NomeFantasia { set; get; }
        public string CPFCNPJ { set; get; }
        public decimal PercComissao { set; get; }
        /// <summary>
        /// Nothing here relates BolValMin to BolValMax, so any ordering between them depends on
        /// whoever fills the object.
        /// </summary>
        public decimal BolValMin { set; get; }
        public decimal BolValMax { set; get; }
        public int BolAlerta { set; get; }
        public int BolBloq { set; get; }
        public int BolVenctoDia { set; get; }
        public decimal BolValorTx { set; get; }
        public decimal CreditoValLimite { set; get; }

        #endregion [ Propriedades ]
    }
}
