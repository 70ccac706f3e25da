namespace ObroLor.Backoffice.Integration.RecargaParceiro.Models
{
    /// <summary>
    /// Pedido de recarga ao parceiro
    /// </summary>
    public class RecargaRequest
    {
        #region [ Propriedades ]

        public decimal TransacaoId { set; get; }
        public RecargaCartaoRequest[] Cartoes { set; get; }
        public bool Dinheiro { set; get; }

        #endregion [ Propriedades ]
    }

    /// <summary>
    /// Cartão de transporte a recarregar
    /// </summary>
    public class RecargaCartaoRequest
    {
        #region [ Propriedades ]

        public string NumeroCT { set; get; }
        public decimal Valor { set; get; }

        #endregion [ Propriedades ]
    }
}
