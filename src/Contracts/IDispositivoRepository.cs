/*
 * Storage contract for Dispositivos with entity-based writes and three Obter overloads: all
 * devices, one by int id, or one by string serial.
 */
using ObroLor.Backoffice.Business.Entities;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Contracts {
    public interface IDispositivoRepository {
        void Incluir(Dispositivos dispositivo);
        void Alterar(Dispositivos dispositivo);
        void Excluir(Dispositivos dispositivo);
        IEnumerable<Dispositivos> Obter();
        Dispositivos Obter(int id);
        Dispositivos Obter(string serial);
    }
}
