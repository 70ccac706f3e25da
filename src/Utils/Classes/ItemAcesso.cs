namespace Utils.Classes
{
    /// <summary>
    /// Item de acesso de um módulo
    /// </summary>
    public class ItemAcesso
    {
        #region [ Propriedades ]

        public string Sigla { set; get; }
        public string Descricao { set; get; }

        #endregion [ Propriedades ]
    }
}
