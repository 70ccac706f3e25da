/*
 * Presents one device for monitoring. Stored fields are set by the caller, and the other
 * properties are recomputed on every read from them and from DateTime.Now, so one instance can
 * report a different state later. Operante, Ocioso and Inoperante split TotalHorasUltimaTransacao
 * at 1 and 4 hours, and Operacao names whichever one is set.
 */
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Core.Extension;
using System;
using System.Collections.Generic;

namespace ObroLor.Backoffice.Business.Dtos
{
    /// <summary>
    /// Classe Dto para moitoramento de dispositivos
    /// </summary>
    public class DashboardDispositivoDto
    {
        #region [ Propriedades ]
        public decimal DispositivoId { get; set; }
        public string Descricao { get; set; }
        public int TipoDisp { get; set; }
        public string TipoDispDesc { get { return ((DispositivoTipo)TipoDisp).GetDescription(); } }
        public string Serial { get; set; }
        public int PercentualAlertaBobina { get; set; }
        public int TamanhoBobina { get; set; }
        public int ContagemBobina { get; set; }
        public int AlertaBobinaAcabando { get; set; }
        public int AlertaBobinaAcabou { get; set; }
        public decimal? UsuarioAutonomo_Id { get; set; }
        public int Autonomo { get { return UsuarioAutonomo_Id.HasValue ? 1 : 0; } }
        public DateTime? DataHoraUltimaTransacao { get; set; }
        /// <summary>
        /// Integer percentage of TamanhoBobina used, truncated: ContagemBobina 125 of TamanhoBobina
        /// 500 gives 12500 / 500 = 25. Either value at zero or below gives 0, and a count above the
        /// size gives more than 100.
        /// </summary>
        public int PercentualUtilizacaoBobina { get { return (TamanhoBobina > 0 && ContagemBobina > 0)? (ContagemBobina * 100) / TamanhoBobina : 0; } }
        /// <summary>
        /// A null DataHoraUltimaTransacao falls back to DateTime.MinValue, so the hours are very
        /// large and the device counts as Inoperante.
        /// </summary>
        public double TotalHorasUltimaTransacao { get { var diferenca = DateTime.Now - DataHoraUltimaTransacao.GetValueOrDefault(); return diferenca.TotalHours; } }
        public int Operante { get { return TotalHorasUltimaTransacao <= 1 ? 1 : 0; } }
        public int Ocioso { get { return (TotalHorasUltimaTransacao > 1 && TotalHorasUltimaTransacao <= 4) ? 1 : 0; } }
        public int Inoperante { get { return TotalHorasUltimaTransacao > 4 ? 1 : 0; } }
        public string Operacao { get { return Operante == 1 ? "OPERANTE" : Ocioso == 1 ? "OCIOSO" : Inoperante == 1 ? "INOPERANTE" : string.Empty; } }
        public string ControlaBobina { get { return this.PercentualAlertaBobina > 0 ? "SIM" : "NÃO"; } }
        public string AlertaBobinaAcabandoDescricao { get { return this.AlertaBobinaAcabando == 1 ? "SIM" : "NÃO"; } }
        public string AlertaBobinaAcabouDescricao { get { return this.AlertaBobinaAcabou == 1 ? "SIM" : "NÃO"; } }
        #endregion [ Propriedades ]
    }
}
