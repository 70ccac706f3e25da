using System;
using System.ComponentModel;
using System.Reflection;

namespace ObroLor.Backoffice.Core.Extension
{
    /// <summary>
    /// Extensões de enumeradores
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Texto do [Description] do membro; sem ele (ou valor fora do enum), o nome do valor.
        /// </summary>
        public static string GetDescription(this Enum valor)
        {
            FieldInfo campo = valor.GetType().GetField(valor.ToString());
            DescriptionAttribute descricao = campo?.GetCustomAttribute<DescriptionAttribute>();
            return descricao?.Description ?? valor.ToString();
        }
    }
}
