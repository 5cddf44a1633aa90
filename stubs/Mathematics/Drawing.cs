// Stand-in for the maker's math library: Solribex.Mathematics.Model.Drawing, the colours, paints
// and colour bands that map legends are made of.

namespace Solribex.Mathematics.Model.Drawing
{
    public readonly record struct Color(byte R, byte G, byte B);

    public sealed record Paint(float StrokeWidth, Color Color, bool IsAntialias);

    /// <summary>A band of values from StartRange to EndRange drawn in one colour.</summary>
    public sealed record ColorRange(Color Color, Paint Paint, float StartRange, float EndRange);

    /// <summary>A legend that gives the colour, and the paint, for a value.</summary>
    public interface LegendWithPaint
    {
        Color GetColor(float value);

        Paint GetPaint(float value);
    }
}
