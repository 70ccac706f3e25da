/*
 * Service contract with the same six Dispositivos members as IDispositivoRepository; the id and
 * serial overloads of Obter differ only by an int versus a string argument.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IDispositivoService {
        void Incluir(Dispositivos dispositivo);
        void Alterar(Dispositivos dispositivo);
        void Excluir(Dispositivos dispositivo);
        IEnumerable<Dispositivos> Obter();
        Dispositivos Obter(int id);
        Dispositivos Obter(string serial);
    }
}
