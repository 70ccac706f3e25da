/*
 * Holds one AgenteUsuarios record as plain settable properties.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    public class AgenteUsuarios
    {
        #region [ Propriedades ]

        public decimal Usuario_Id { set; get; }
        public string Nome { set; get; }
        public string CPFCNPJ { set; get; }
        public string Email { set; get; }
        public string Celular { set; get; }
        public string Senha { set; get; }
        public string Token { set; get; }
        public int Ativo { set; get; }
        /// <summary>
        /// Agente_Id and the Agente string are set separately, so nothing here ensures that they
        /// describe the same record.
        /// </summary>
        public decimal Agente_Id { set; get; }
        public string Agente { set; get; }

        #endregion [ Propriedades ]
    }
}
