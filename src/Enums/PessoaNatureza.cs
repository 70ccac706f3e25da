/*
 * Two natureza values numbered from 1; Description adds the accent to each name.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum PessoaNatureza {
        [Description("Física")]
        Fisica = 1,
        [Description("Jurídica")]
        Juridica = 2
    }
}
