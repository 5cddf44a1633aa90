/*
 * Turns an ordered list of start values and colours into consecutive colour bands ending at
 * lastValue, and looks up a value's colour or paint by scanning the bands in order. Bounds are
 * inclusive, so the first matching band wins on a shared border.
 */
using Solribex.Mathematics.Model.Drawing;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;

internal sealed class LegendaLista : Solribex.Mathematics.Model.Drawing.LegendWithPaint
{
    private readonly List<ColorRange> ranges = new();

    public LegendaLista(List<Tuple<float, Color>> ranges, float lastValue)
    {
        ComputeRanges(ranges, lastValue);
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

        // Values below the first start, above lastValue, or any value when the input list was
        // empty, get this magenta fallback.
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

    /// <summary>
    /// Example: [(0, A), (5, B)] with lastValue 10 gives [0,5] A and [5,10] B, so 5 maps to A. The
    /// parameter shadows the field, hence this.ranges for the output.
    /// </summary>
    private void ComputeRanges(List<Tuple<float, Color>> ranges, float lastValue)
    {
        if (ranges.Count == 0)
        {
            return;
        }

        if (ranges.Count == 1)
        {
            ColorRange aux = new(ranges[0].Item2, new(1f, ranges[0].Item2, true), ranges[0].Item1, lastValue);
            this.ranges.Add(aux);
        }
        else
        {
            for (int i = 0; i < ranges.Count - 1; i++)
            {
                ColorRange band = new(ranges[i].Item2, new(1, ranges[i].Item2, true), ranges[i].Item1, ranges[i + 1].Item1);
                this.ranges.Add(band);
            }

            ColorRange colorRange = new(ranges.Last().Item2, new(1, ranges.Last().Item2, true), ranges.Last().Item1, lastValue);
            this.ranges.Add(colorRange);
        }
    }
}
