/*
 * Two integrator values, Sitef 0 and Paynet 1, with Description matching each name.
 */
using System.ComponentModel;

namespace ObroLor.Backoffice.Business.Enums {
    public enum IntegradorTEF {
        [Description("Sitef")]
        Sitef = 0,
        [Description("Paynet")]
        Paynet = 1
    }
}
