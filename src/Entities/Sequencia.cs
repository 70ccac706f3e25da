/*
 * Wraps one decimal Proximo_Id value with no logic.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    public class Sequencia
    {
        #region [ Propriedades ]

        public decimal Proximo_Id { set; get; }

        #endregion [ Propriedades ]
    }
}
