/*
 * Tests of colour legends that map a value to a colour, comparing GetColor with the colour of
 * GetPaint. LegendaLista turns start points plus a final value into consecutive ranges, and
 * LegendaErroDaDose builds bands placed symmetrically around zero whose width scales with a dose.
 * Values that fall in no range are expected to be magenta.
 */
using Solribex.Mathematics.Model.Drawing;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;
using Xunit;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Utils;

public class LegendasTests
{
    private static readonly Color Branco = new(255, 255, 255);
    private static readonly Color Verde = new(0, 255, 0);
    private static readonly Color Amarelo = new(255, 255, 0);
    private static readonly Color Vermelho = new(255, 0, 0);
    /// <summary>
    /// Expected colour for any value outside every range.
    /// </summary>
    private static readonly Color Magenta = new(255, 0, 255);

    [Fact]
    public void LegendaLista_ColoursInsideOnSharedBoundaryAndOutside()
    {
        // Starts 0, 10 and 20 with final value 30 give ranges 0 to 10, 10 to 20 and 20 to 30; 10
        // lies on a shared boundary and goes to the earlier range, while 30 is included as the
        // upper end.
        var legenda = new LegendaLista([new(0f, Branco), new(10f, Verde), new(20f, Vermelho)], 30f);

        Assert.Equal(Branco, legenda.GetColor(5f));
        Assert.Equal(Branco, legenda.GetColor(10f));
        Assert.Equal(Verde, legenda.GetColor(15f));
        Assert.Equal(Vermelho, legenda.GetColor(30f));
        Assert.Equal(Magenta, legenda.GetColor(-1f));
        Assert.Equal(Magenta, legenda.GetColor(31f));
        Assert.Equal(Verde, legenda.GetPaint(12f).Color);
        Assert.Equal(3, legenda.GetRanges().Count());
    }

    [Fact]
    public void LegendaLista_OneEntryRunsToLastValueAndEmptyListIsMagenta()
    {
        // A single entry spans from its start, 1, up to the final value, 2.
        var uma = new LegendaLista([new(1f, Verde)], 2f);
        Assert.Equal(Verde, uma.GetColor(1.5f));
        Assert.Equal(Magenta, uma.GetColor(2.5f));

        // With no entries every value falls outside, so the result is magenta.
        var vazia = new LegendaLista([], 10f);
        Assert.Equal(Magenta, vazia.GetColor(0f));
        Assert.Equal(Magenta, vazia.GetPaint(0f).Color);
    }

    [Fact]
    public void LegendaErroDaDose_BandsAreSymmetricAndScaleWithTheDose()
    {
        // Dose 50 with 10 % and 20 % gives boundaries -10, -5, +5 and +10.
        var legenda = new LegendaErroDaDose(50f, [0.1f, 0.2f], [Verde, Amarelo, Vermelho]);

        Assert.Equal(Verde, legenda.GetColor(0f));
        // A shared boundary goes to the earlier band.
        Assert.Equal(Amarelo, legenda.GetColor(-5f));
        // In ascending order the bands are red, yellow (-10 to -5), green (-5 to 5), yellow (5 to
        // 10), red; +5 therefore goes to green and -5 to yellow.
        Assert.Equal(Verde, legenda.GetColor(5f));
        Assert.Equal(Amarelo, legenda.GetColor(-7f));
        Assert.Equal(Amarelo, legenda.GetColor(7f));
        // The outer bands are unbounded, so any error beyond ±10, even 1000, is red.
        Assert.Equal(Vermelho, legenda.GetColor(-12f));
        Assert.Equal(Vermelho, legenda.GetColor(12f));
        Assert.Equal(Vermelho, legenda.GetPaint(1000f).Color);
    }

    [Fact]
    public void LegendaErroDaDose_WithoutPercentagesOneColourCoversEverything()
    {
        // With no percentages the single colour covers the whole float range, including both
        // extremes.
        var legenda = new LegendaErroDaDose(50f, [], [Verde]);

        Assert.Equal(Verde, legenda.GetColor(float.MinValue));
        Assert.Equal(Verde, legenda.GetColor(float.MaxValue));
    }
}
