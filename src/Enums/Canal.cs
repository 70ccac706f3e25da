/*
 * Canal values start at 1, and each Description gives display text that differs from the member
 * name.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum Canal {
        [Description("Rede POS Android")]
        Pos_Android = 1,
        [Description("Aplicativo Recarga Fácil")]
        Aplicativo_ObroLor = 2
    }
}
