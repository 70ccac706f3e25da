/*
 * Holds one Usuarios record as plain properties. UsuarioService reads this record and rewrites its
 * Senha and AltSenhaPrxLogin.
 */
namespace ObroLor.Backoffice.Business.Entities
{
    /// <summary>
    /// Classe de entidade de Usuarios
    /// </summary>
    public class Usuarios
    {
        #region [ Propriedades ]

        /// <summary>
        /// IdUsuario is an int, unlike the decimal ids used by most other entities.
        /// </summary>
        public int IdUsuario { get; set; }
        public string Login { get; set; }
        public string NomeCompleto { get; set; }
        public string Senha { get; set; }
        public int Situacao { get; set; }
        public int AltSenhaPrxLogin { get; set; }
        public int TipoAcesso { get; set; }
        public string CPF { get; set; }
        public string Email { get; set; }
        #endregion [ Propriedades ]
    }
}
