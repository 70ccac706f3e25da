/*
 * Service contract exposing only the filtered Caixas list; situacao is an int?, so callers may
 * pass null.
 */
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface ICaixaService {
        IEnumerable<Entities.Caixas> Obter(DateTime dataAberturaIni, DateTime dataAberturaFin, string agente, string usuario, int? situacao);
    }
}
