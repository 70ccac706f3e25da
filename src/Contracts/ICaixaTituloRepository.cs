/*
 * Storage contract listing CaixasTitulos by optional generation and due-date ranges, agenteTipo
 * and agente text, and nullable int pago and vencido values.
 */
using ObroLor.Backoffice.Business.Entities;
using System;
using System.Collections.Generic;


namespace ObroLor.Backoffice.Business.Contracts {
    public interface ICaixaTituloRepository {
        IEnumerable<CaixasTitulos> Obter(DateTime? dataGeracaoIni, DateTime? dataGeracaoFin, DateTime? dataVenctoIni, DateTime? dataVenctoFin, string agenteTipo, string agente, int? pago, int? vencido);
    }
}
