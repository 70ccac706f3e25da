/*
 * Holds one Dispositivos record. Most members are plain properties, and a few read-only ones
 * derive display values on each read. SituacaoDesc, TipoDispDesc and IntegradorTEFDesc cast their
 * int fields to the AtivoInativo, DispositivoTipo and IntegradorTEF enums and return
 * GetDescription of the result. Autonomo follows UsuarioAutonomo_Id.
 */
using ObroLor.Backoffice.Business.Enums;
using ObroLor.Backoffice.Core.Extension;

namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade de Dispositivos
    /// </summary>
    public class Dispositivos
    {
        #region [ Propriedades ]

        public decimal Dispositivo_Id { get; set; }
        public string Descricao { get; set; }
        public int IdPais { get; set; }
        public string UF { get; set; }
        public int IdMunicipio { get; set; }
        public string Municipio { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Complemento { get; set; }
        public string CEP { get; set; }
        public decimal LAT { get; set; }
        public decimal LNG { get; set; }
        public string Serial { get; set; }
        public int IdParceiro_Bil { get; set; }
        public int IdUsuario_Bil { get; set; }
        public int RecDin { get; set; }
        public int RecDeb { get; set; }
        public int RecCred { get; set; }
        public decimal ValMinSangria { get; set; }
        public int Situacao { get; set; }
        /// <summary>
        /// The int is cast with no range check, so a value outside AtivoInativo still yields an
        /// enum value, and that value is passed to GetDescription.
        /// </summary>
        public string SituacaoDesc { get { return ((AtivoInativo)Situacao).GetDescription(); } }
        public decimal ValMaxSangria { get; set; }
        public int RecDinCel { get; set; }
        public int RecDebCel { get; set; }
        public int RecCredCel { get; set; }
        public int TipoDisp { get; set; }
        public string TipoDispDesc { get { return ((DispositivoTipo)TipoDisp).GetDescription(); } }
        public int IntegradorTEF { get; set; }
        /// <summary>
        /// Inside this getter, the cast (IntegradorTEF) names the enum type while the operand is
        /// the int property of the same name. C# resolves the shared name from context.
        /// </summary>
        public string IntegradorTEFDesc { get { return ((IntegradorTEF)IntegradorTEF).GetDescription(); } }
        public int TelaSempreLigada { get; set; }
        public int ImpReciboCliente { get; set; }
        public decimal? UsuarioAutonomo_Id { get; set; }
        public string UsuarioAutonomo_Nome { get; set; }
        /// <summary>
        /// Returns 1 when UsuarioAutonomo_Id has any value, including 0, and 0 when it is null.
        /// </summary>
        public int Autonomo { get { return UsuarioAutonomo_Id.HasValue ? 1 : 0;} }
        public int RecPix { get; set; }
        public int Tempo_Sessao { get; set; }
        public int TamanhoBobina { get; set; }
        /// <summary>
        /// Named ContadorBobina here, whereas DashboardDispositivoDto calls its count
        /// ContagemBobina.
        /// </summary>
        public int ContadorBobina { get; set; }
        public string SuporteCelular { get; set; }
        public string SuporteEmail { get; set; }
        public string TokenBobina { get; set; }
        public int PercentualAlertaBobina { get; set; }
        public string SenhaTrocaBobina { get; set; }
        public string AlertaBobinaAviso { get; set; }
        public string AlertaBobinaFim { get; set; }
        #endregion [ Propriedades ]
    }
}
