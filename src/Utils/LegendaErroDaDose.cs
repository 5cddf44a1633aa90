/*
 * Builds colour bands for a value around zero that spreads symmetrically by fractions of doseReal,
 * and answers colour or paint lookups by scanning those bands in order. Bounds are inclusive on
 * both ends, so a value on a shared border takes the earlier band's colour.
 */
using System.Diagnostics;
using Solribex.Mathematics.Model.Drawing;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils
{
    internal sealed class LegendaErroDaDose : Solribex.Mathematics.Model.Drawing.LegendWithPaint
    {
        private readonly List<ColorRange> ranges = [];

        public LegendaErroDaDose(float doseReal, List<float> percentages, List<Color> colors)
        {
            ComputeRanges(doseReal, percentages, colors);
        }

        public Color GetColor(float value)
        {
            foreach (ColorRange colorRange in ranges)
            {
                if ((value >= colorRange.StartRange) && (value <= colorRange.EndRange))
                {
                    return colorRange.Color;
                }
            }

            // Reached only when no band contains the value, for example NaN; magenta is the
            // fallback colour, and GetPaint below uses the same one.
            return new(255, 0, 255);
        }

        public Solribex.Mathematics.Model.Drawing.Paint GetPaint(float value)
        {
            foreach (ColorRange colorRange in ranges)
            {
                if ((value >= colorRange.StartRange) && (value <= colorRange.EndRange))
                {
                    return new(1, colorRange.Color, true);
                }
            }

            return new(1, new(255, 0, 255), true);
        }

        public IEnumerable<ColorRange> GetRanges()
        {
            return ranges;
        }

        private void ComputeRanges(float doseReal, List<float> percentages, List<Color> colors)
        {
            List<Tuple<float, Color>> rangesAux = [];

            // Needs one more colour than percentages; Debug.Assert checks this only in debug
            // builds, and with an empty percentage list only colors[0] is read.
            System.Diagnostics.Debug.Assert(percentages.Count + 1 == colors.Count, "Numero de cores incompativel com porcentagens");
            if (percentages.Count == 0)
            {
                ColorRange aux = new(colors[0], new(1f, colors[0], true), float.MinValue, float.MaxValue);
                ranges.Add(aux);
            }
            else
            {
                // Example: doseReal 10, percentages [0.1, 0.2], colours [A, B, C] give bounds
                // Min/C, -2/B, -1/A, +1/B, +2/C, Max/C. That yields bands [Min,-2] C, [-2,-1] B,
                // [-1,1] A, [1,2] B and [2,Max] C, so colors[0] is the middle and the last colour
                // both outer tails.
                rangesAux.Add(new(float.MinValue, colors.Last()));

                for (int i = percentages.Count - 1; i >= 0; i--)
                {
                    rangesAux.Add(new(-doseReal * percentages[i], colors[i]));
                }

                for (int i = 0; i < percentages.Count; i++)
                {
                    rangesAux.Add(new(+doseReal * percentages[i], colors[i + 1]));
                }

                rangesAux.Add(new(float.MaxValue, colors.Last()));
            }

            for (int i = 0; i < rangesAux.Count - 1; i++)
            {
                ColorRange colorRange = new(rangesAux[i].Item2, new(1, rangesAux[i].Item2, true), rangesAux[i].Item1, rangesAux[i + 1].Item1);
                ranges.Add(colorRange);
            }

            // Adds a last band that begins and ends at float.MaxValue, so it matches only that
            // exact value.
            if (rangesAux.Count > 0)
            {
                ColorRange colorRange = new(rangesAux.Last().Item2, new(1, rangesAux.Last().Item2, true), rangesAux.Last().Item1, float.MaxValue);
                ranges.Add(colorRange);
            }
        }
    }
}
