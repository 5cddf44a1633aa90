/*
 * Adds AddRange to any ICollection, appending each source item in enumeration order and doing
 * nothing when either argument is null.
 */
using System.Collections.Generic;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base
{
    public static class PulverizacaoExtensions
    {
        public static void AddRange<T>(this ICollection<T>? destination, IEnumerable<T>? source)
        {
            if (source is null || destination is null)
                return;

            foreach (T item in source)
            {
                destination.Add(item);
            }
        }
    }
}
