/*
 * Service contract with the single parameterless DadosDispositivos read, as in
 * IDashboardRepository.
 */
using ObroLor.Backoffice.Business.Dtos;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IDashboardService {
        IEnumerable<DashboardDispositivoDto> DadosDispositivos();
    }
}
