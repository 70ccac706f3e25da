/*
 * Holds one Agentes record as plain settable properties with no logic.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade de Agentes
    /// </summary>
    public class Agentes
    {
        #region [ Propriedades ]

        public decimal Agente_Id { set; get; }
        /// <summary>
        /// AgenteTipo_Id and AgenteTipo, like IdPessoa and Pessoa, are independent properties, and
        /// filling one does not fill the other.
        /// </summary>
        public decimal AgenteTipo_Id { set; get; }
        public string AgenteTipo { set; get; }
        public decimal IdPessoa { set; get; }
        public string Pessoa { set; get; }
        public string NomeFantasia { set; get; }
        public string CPFCNPJ { set; get; }
        public string Email { set; get; }
        public string Celular { set; get; }
        public string Observacao { set; get; }
        /// <summary>
        /// Situacao is a decimal here, unlike the int Situacao of Dispositivos and Usuarios.
        /// </summary>
        public decimal Situacao { set; get; }

        #endregion [ Propriedades ]
    }
}
