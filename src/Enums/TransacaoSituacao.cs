/*
 * Four states numbered 0 to 3. Criado is described as Não Confirmado, so its display text differs
 * from its name.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum TransacaoSituacao {
        [Description("Não Confirmado")]
        Criado = 0,
        [Description("Confirmado")]
        Confirmado = 1,
        [Description("Cancelado")]
        Cancelado = 2,
        [Description("Processando")]
        Processando = 3
    }
}
