/*
 * Holds one TransacoesAppPix row as plain settable properties with no logic, carrying both
 * Recarga_Pix_Id and Recarga_Id.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade do RecargaPix
    /// </summary>
    public class TransacoesAppPix
    {
        #region [ Propriedades ]

        public decimal Recarga_Pix_Id { set; get; }
        public decimal Recarga_Id { set; get; }
        public string Numero_Serial { set; get; }
        public string Integracao_ID { set; get; }
        public string Tx_Id { set; get; }
        public decimal Valor { set; get; }
        /// <summary>
        /// Situacao is a decimal, as in TransacoesPix.
        /// </summary>
        public decimal Situacao { set; get; }

        #endregion [ Propriedades ]
    }
}
