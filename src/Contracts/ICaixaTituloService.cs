/*
 * Service contract with the same CaixasTitulos query as ICaixaTituloRepository; all four date
 * bounds and the pago and vencido filters are nullable.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;


namespace ObroLor.Backoffice.Business.Contracts {
    public interface ICaixaTituloService {
        IEnumerable<CaixasTitulos> Obter(DateTime? dataGeracaoIni, DateTime? dataGeracaoFin, DateTime? dataVenctoIni, DateTime? dataVenctoFin, string agenteTipo, string agente, int? pago, int? vencido);
    }
}
