/*
 * Guard helpers that throw a plain System.Exception carrying the caller's message when a value
 * fails its check, so a caller can state each rule in one line.
 */
using System;

namespace Utils.Classes
{
    /// <summary>
    /// Validações que lançam uma Exception com a mensagem informada quando a regra falha
    /// </summary>
    public static class Validacoes
    {
        public static void ValidarSeNulo(object valor, string mensagem)
        {
            if (valor == null)
                throw new Exception(mensagem);
        }

        public static void ValidarSeIgual(object valor, object comparado, string mensagem)
        {
            // Equals(object, object) treats two nulls as equal and otherwise uses the value's own
            // Equals, so a boxed 0 matches 0 but not 0m.
            if (Equals(valor, comparado))
                throw new Exception(mensagem);
        }

        public static void ValidarSeVazio(string valor, string mensagem)
        {
            if (string.IsNullOrWhiteSpace(valor))
                throw new Exception(mensagem);
        }

        public static void ValidarTamanho(string valor, int minimo, int maximo, string mensagem)
        {
            // A null string counts as length 0. With minimo 2 and maximo 5, "abc" passes and
            // "abcdef" throws.
            int tamanho = valor?.Length ?? 0;
            if (tamanho < minimo || tamanho > maximo)
                throw new Exception(mensagem);
        }
    }
}
