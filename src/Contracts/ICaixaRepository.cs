/*
 * Storage contract for Caixas reads. One read gives a list filtered by opening-date range, agente
 * and usuario text, and a nullable situacao; the other gives one record by three decimal ids.
 */
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ICaixaRepository {
        IEnumerable<Entities.Caixas> Obter(DateTime dataAberturaIni, DateTime dataAberturaFin, string agente, string usuario, int? situacao);
        Entities.Caixas ObterCaixaAberto(decimal agenteId, decimal usuarioId, decimal posId);
    }
}
