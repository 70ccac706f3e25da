/*
 * Holds one TransacoesPix row as plain settable properties with no logic. It mirrors
 * TransacoesAppPix, with AtmTransacao ids in place of the Recarga ones.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade do AtmTransacaoPix
    /// </summary>
    public class TransacoesPix
    {
        #region [ Propriedades ]

        public decimal Atmtransacao_Pix_Id { set; get; }
        public decimal AtmTransacao_Id { set; get; }
        public string Numero_Serial { set; get; }
        public string Integracao_ID { set; get; }
        public string Tx_Id { set; get; }
        public decimal Valor { set; get; }
        public decimal Situacao { set; get; }

        #endregion [ Propriedades ]
    }
}
