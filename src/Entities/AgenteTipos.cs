namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de Entidade de AgenteTipos
    /// </summary>
    public class AgenteTipos
    {
        #region [ Propriedades ]

        /// <summary>
        /// Agent type with a name and a status.
        /// </summary>
        public decimal AgenteTipo_Id { set; get; }
        public string Nome { set; get; }
        public decimal Situacao { set; get; }
        #endregion [ Propriedades ]
    }
}
