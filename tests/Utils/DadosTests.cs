/*
 * xUnit tests for presentation data objects: values derived from a tank's level and capacity,
 * change notifications raised through INotifyPropertyChanged, clamping of an alarm percentage, the
 * null-tolerant AddRange extension, and text read from an embedded resource. The Notificacoes
 * helper subscribes before a test makes its changes and hands back the list that its handler keeps
 * filling, so assertions see every notification raised after subscription.
 */
using System.ComponentModel;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;
using Xunit;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Utils;

public class DadosTests
{
    /// <summary>
    /// Returns the same list the handler appends to, so it fills up as later assignments raise
    /// PropertyChanged; changes made before this call are not recorded.
    /// </summary>
    private static List<string> Notificacoes(INotifyPropertyChanged objeto)
    {
        var nomes = new List<string>();
        objeto.PropertyChanged += (_, e) => nomes.Add(e.PropertyName);
        return nomes;
    }

    [Fact]
    public void DadosTanqueProdutos_ComputedValuesFollowTheLevelAndNotify()
    {
        // With 250 of 1000 litres the level is 250 / 1000 = 25 % and the refill limit is 1000 -
        // 250 = 750; 25 % is above the 20 % alarm level, so no alarm yet.
        var tanque = new DadosTanqueProdutos("P1", 1000f, 250f, 100f, false) { PorcentagemNivelDoAlarme = 20f };
        var nomes = Notificacoes(tanque);

        Assert.Equal(25f, tanque.TanqueAtualPorcentagem);
        Assert.Equal(750f, tanque.LimiteAbastecimento);
        Assert.False(tanque.ExibirAlarme);

        // 200 litres is exactly 20 %, equal to the alarm percentage, and the assertion below
        // expects the alarm to show at that equality.
        tanque.TanqueAtualEmLitros = 200f;

        Assert.True(tanque.ExibirAlarme);
        Assert.Contains(nameof(DadosTanqueProdutos.TanqueAtualPorcentagem), nomes);
        Assert.Contains(nameof(DadosTanqueProdutos.ExibirAlarme), nomes);
        Assert.Contains(nameof(DadosTanqueProdutos.LimiteAbastecimento), nomes);

        // 1001 exceeds both the 1000-litre capacity and the 800-litre limit left after the change
        // above, so the test does not pin which bound marks the field invalid.
        tanque.Abastecer = 1001f;
        Assert.True(tanque.CampoInvalido);
        Assert.Contains(nameof(DadosTanqueProdutos.CampoInvalido), nomes);
    }

    [Fact]
    public void DadosTanqueProdutos_NoAmountAndNoAlarmPercentageAreNeitherInvalidNorAlarming()
    {
        // No refill amount and no alarm percentage are set, so even an empty tank is expected to
        // be neither invalid nor alarming.
        var tanque = new DadosTanqueProdutos { Capacidade = 100f, TanqueAtualEmLitros = 0f };

        Assert.False(tanque.CampoInvalido);
        Assert.False(tanque.ExibirAlarme);
    }

    [Fact]
    public void DadosAlarmeCapacidade_PercentageIsClampedAndEqualLevelIsInvalid()
    {
        var padrao = new DadosAlarmeCapacidade();
        Assert.Equal(10f, padrao.PorcentagemNivelAlarme);
        Assert.False(padrao.CampoInvalido);

        // Built with only a name, the object is expected to start invalid.
        var alarme = new DadosAlarmeCapacidade("P2");
        var nomes = Notificacoes(alarme);
        Assert.True(alarme.CampoInvalido);

        alarme.CapacidadeDoTanque = 100f;
        // 150 litres of a 100-litre tank clamps the percentage to 100, and the object is still
        // expected to be invalid.
        alarme.LtNivelAlarme = 150f;
        Assert.Equal(100f, alarme.PorcentagemNivelAlarme);
        Assert.True(alarme.CampoInvalido);
        Assert.Contains(nameof(DadosAlarmeCapacidade.PorcentagemNivelAlarme), nomes);
        Assert.Contains(nameof(DadosAlarmeCapacidade.CampoInvalido), nomes);

        // A negative level clamps to 0 % and is expected to be valid.
        alarme.LtNivelAlarme = -10f;
        Assert.Equal(0f, alarme.PorcentagemNivelAlarme);
        Assert.False(alarme.CampoInvalido);
    }

    [Fact]
    public void DadosDoseProduto_NotifiesItsProperties()
    {
        var dose = new DadosDoseProduto("P1", 100);
        var nomes = Notificacoes(dose);

        dose.Dose = 120;
        dose.Nome = "P2";

        // Exact sequence equality requires one notification per assignment, in assignment order.
        Assert.Equal(new[] { nameof(DadosDoseProduto.Dose), nameof(DadosDoseProduto.Nome) }, nomes);
    }

    [Fact]
    public void AddRange_AddsEveryItemAndIgnoresNullSides()
    {
        // Typed as ICollection<int> so the call below resolves to the extension method.
        ICollection<int> destino = new List<int> { 1 };
        destino.AddRange(new[] { 2, 3 });
        // A null source and a null destination are both expected to do nothing and not throw.
        PulverizacaoExtensions.AddRange(destino, null);
        PulverizacaoExtensions.AddRange<int>(null, new[] { 4 });

        Assert.Equal(new[] { 1, 2, 3 }, destino);
    }

    [Fact]
    public void StringsLiquido_ReadsTheEmbeddedResource()
    {
        // The second value has accented characters, so the check also covers non-ASCII text
        // surviving the resource read.
        Assert.Equal("Sucesso", StringsLiquido.Sucesso);
        Assert.Equal("Vazão mínima da válvula", StringsLiquido.SalvarVazaoMinimaTitulo);
    }
}
