/*
 * Tests for two tank screens: the refill screen, which tops up selected tanks and hands the new
 * levels to the controller, and the settings screen, which edits each product's name, capacity and
 * alarm level. Each test builds a test bench for one controller type, writes tank parameters into
 * the controller, saves them when a test needs saved values, and then runs the screen. The refill
 * helpers save capacities first and only then set the current levels on the controller's
 * indicators, so the screen reads both. Both screens are driven through their commands and row
 * properties, and the tests check the controller, the bench's dialogs and the screen's enable
 * flags afterwards.
 */
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Telas;

public class TanqueTests
{
    /// <summary>A controller of the type with the given saved tank capacities and current levels (P1, P2, P3).</summary>
    private static async Task<Bancada> ComTanques(IdentidadeTipoControladorPulverizacao tipo, float[] capacidades, float[] niveis, string nomeP1 = null)
    {
        // The bench is returned undisposed, so each caller owns it and disposes it with a using
        // declaration.
        var b = await Bancada.Criar(tipo);
        var p = b.Controlador.ParametrosEditaveis;
        var i = b.Controlador.Indicadores;
        (p.TanqueP1, p.TanqueP2, p.TanqueP3, p.NomeProdutoP1) = (capacidades[0], capacidades.ElementAtOrDefault(1), capacidades.ElementAtOrDefault(2), nomeP1);
        await b.Controlador.SalvarConfiguracao();
        (i.NivelTanqueP1, i.NivelTanqueP2, i.NivelTanqueP3) = (niveis[0], niveis.ElementAtOrDefault(1), niveis.ElementAtOrDefault(2));
        return b;
    }

    private static async Task<ModeloApresentacaoAbastecerTanque> Abastecimento(Bancada b)
    {
        var tela = b.Tela<ModeloApresentacaoAbastecerTanque>();
        // The rows in ProdutosTanque are only filled once Run has read the controller.
        await tela.Run(b.Controlador);
        return tela;
    }

    private static Task Abastecer(ModeloApresentacaoAbastecerTanque tela)
        => ((SynchronizedCommand)tela.ComandoAbastecer).ExecuteAsync(null);

    [Fact]
    public async Task RefillFillsTheSelectedTanksToTheTypedAmountOrToCapacityAndHandsTheLevelsToTheController()
    {
        // P1 holds 250 of 1000 L under the name "Herbicida", and P2 holds 100 of 500 L with the
        // default name. P1 gets 800 typed and is filled to 800, while P2 has no amount and is
        // filled to its 500 L capacity.
        using var b = await ComTanques(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental, [1000f, 500f], [250f, 100f], "Herbicida");
        var tela = await Abastecimento(b);
        int popups = 0;
        // Replaces the screen's popup with a counter, so the test can check that the refill popup
        // opened exactly once.
        tela.ShowPopupAbastecer = new SynchronizedCommand(() => popups++);

        Assert.Equal(["Herbicida", StringsLiquido.Produto2], tela.ProdutosTanque.Select(t => t.Nome));
        Assert.Equal([1000f, 500f], tela.ProdutosTanque.Select(t => t.Capacidade));
        Assert.Equal([250f, 100f], tela.ProdutosTanque.Select(t => t.TanqueAtualEmLitros));
        tela.ProdutosTanque[0].Selecionado = true;
        tela.ProdutosTanque[0].Abastecer = 800;
        tela.ProdutosTanque[1].Selecionado = true;

        await Abastecer(tela);

        Assert.Equal(800f, b.Controlador.Indicadores.NivelTanqueP1);
        Assert.Equal(500f, b.Controlador.Indicadores.NivelTanqueP2);
        Assert.Equal([800f, 500f], tela.ProdutosTanque.Select(t => t.TanqueAtualEmLitros));
        // After a refill every row is deselected and its typed amount is cleared.
        Assert.All(tela.ProdutosTanque, t => Assert.False(t.Selecionado));
        Assert.All(tela.ProdutosTanque, t => Assert.Null(t.Abastecer));
        Assert.Equal(1, popups);
        // No notice is shown when every selected tank was refilled.
        Assert.Empty(b.Dialogo.Shown);
    }

    [Fact]
    public async Task FullTanksAreListedInTheNoticeAndSkippedUnlessASmallerAmountIsTyped()
    {
        // Every tank is full. P2 is typed 500, equal to its current level, and is still skipped;
        // P3 is typed 300, below its 400 L level, and is set to 300.
        using var b = await ComTanques(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental, [1000f, 500f, 400f], [1000f, 500f, 400f]);
        var tela = await Abastecimento(b);
        int popups = 0;
        tela.ShowPopupAbastecer = new SynchronizedCommand(() => popups++);
        foreach (var tanque in tela.ProdutosTanque)
            tanque.Selecionado = true;
        tela.ProdutosTanque[1].Abastecer = 500;
        tela.ProdutosTanque[2].Abastecer = 300;

        await Abastecer(tela);

        var aviso = Assert.Single(b.Dialogo.Shown);
        // The notice joins the skipped names with " - " after the warning text, a colon, a newline
        // and a space.
        Assert.Equal(StringsLiquido.OsSeguintesTanqueNaoForamReabastecidosAviso + ":\n " + StringsLiquido.Produto1 + " - " + StringsLiquido.Produto2, aviso.Message);
        Assert.Equal(1000f, b.Controlador.Indicadores.NivelTanqueP1);
        Assert.Equal(500f, b.Controlador.Indicadores.NivelTanqueP2);
        Assert.Equal(300f, b.Controlador.Indicadores.NivelTanqueP3);
        // The popup still opens once because P3 was refilled, alongside the notice.
        Assert.Equal(1, popups);

        // The skipped tanks stay selected; with only full tanks nothing is handed to the controller.
        await Abastecer(tela);
        Assert.Equal(aviso.Message, b.Dialogo.Shown[1].Message);
        Assert.Equal(1, popups);
    }

    [Fact]
    public async Task RefillEnableRulesFollowTheRowsUntilTheScreenFinishes()
    {
        // P1 is empty and P2 is full, both with 1000 L capacity.
        using var b = await ComTanques(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental, [1000f, 1000f], [0f, 1000f]);
        var tela = await Abastecimento(b);
        var (vazio, cheio) = (tela.ProdutosTanque[0], tela.ProdutosTanque[1]);
        // With no row selected the flag reads false.
        Assert.False(tela.DesabilitarAbastecer);

        vazio.Selecionado = true;
        // An empty tank selected without an amount sets the flag to true.
        Assert.True(tela.DesabilitarAbastecer);
        vazio.Abastecer = 1200;
        Assert.False(tela.DesabilitarAbastecer); // more than the capacity
        vazio.Abastecer = null;
        Assert.True(tela.DesabilitarAbastecer);
        cheio.Selecionado = true;
        Assert.False(tela.DesabilitarAbastecer); // a full tank selected without an amount
        cheio.Selecionado = false;
        Assert.True(tela.DesabilitarAbastecer);
        cheio.TanqueAtualEmLitros = 500;
        Assert.False(tela.DesabilitarAbastecer); // a tank partly full

        // After Finish the flag no longer follows the rows: restoring the full level below leaves
        // it false, where before Finish that state gave true.
        await tela.Finish();
        cheio.TanqueAtualEmLitros = 1000;
        Assert.False(tela.DesabilitarAbastecer);
    }

    [Theory]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental, 1)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental, 2)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental, 3)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional, 1)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional, 2)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional, 3)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoIsobus, 0)]
    public async Task BothTankScreensShowARowPerProductOfTheControllerType(IdentidadeTipoControladorPulverizacao tipo, int produtos)
    {
        // No tank parameters are written, so the row count depends only on the controller type.
        using var b = await Bancada.Criar(tipo);
        var configuracao = b.Tela<ModeloApresentacaoConfiguracaoDoTanque>();

        // The settings screen runs on the type, while the refill screen runs on the controller.
        await configuracao.Run(tipo);
        var abastecimento = await Abastecimento(b);

        // The Isobus type gives no rows on either screen.
        Assert.Equal(produtos, configuracao.DadosCapacidadeCollection.Count);
        Assert.Equal(produtos, abastecimento.ProdutosTanque.Count);
    }

    private static async Task<(Bancada, ModeloApresentacaoConfiguracaoDoTanque)> Configuracao(IdentidadeTipoControladorPulverizacao tipo)
    {
        // The bench is returned undisposed, and callers dispose it with `using var _ = b`. P1 is
        // saved with 2000 L and a 15% alarm, which the screen shows as 300 L.
        var b = await Bancada.Criar(tipo);
        var p = b.Controlador.ParametrosEditaveis;
        (p.TanqueP1, p.PorcentagemNivelTanqueP1, p.NomeProdutoP1) = (2000f, 15f, "Herbicida");
        await b.Controlador.SalvarConfiguracao();
        var tela = b.Tela<ModeloApresentacaoConfiguracaoDoTanque>();
        await tela.Run(tipo);
        return (b, tela);
    }

    [Fact]
    public async Task TankSettingsSaveNameCapacityAndAlarmPercentageWithABlankNameSavedAsTheDefault()
    {
        var (b, tela) = await Configuracao(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional);
        using var _ = b;
        int popups = 0;
        tela.ShowPopupSalvar = new SynchronizedCommand(() => popups++);
        var (p1, p2) = (tela.DadosCapacidadeCollection[0], tela.DadosCapacidadeCollection[1]);
        Assert.Equal(("Herbicida", 2000f, 300f), (p1.NomeProduto, p1.CapacidadeDoTanque, p1.LtNivelAlarme));
        // P2 was never set, so it shows the default name and 1000 L.
        Assert.Equal((StringsLiquido.Produto2, 1000f), (p2.NomeProduto, p2.CapacidadeDoTanque));
        Assert.False(tela.IsSalvarEnabled);

        p1.NomeProduto = "Fungicida";
        p1.CapacidadeDoTanque = 1500;
        // A whitespace name is saved as the default product name.
        p2.NomeProduto = "  ";
        p2.LtNivelAlarme = 250;
        Assert.True(tela.IsSalvarEnabled);
        await ((SynchronizedCommand)tela.ComandoSalvar).ExecuteAsync(null);

        var salvos = b.Controlador.Parametros;
        // The alarm in litres is kept, and the saved percentage comes from the new capacity: 300 /
        // 1500 = 20% for P1 and 250 / 1000 = 25% for P2.
        Assert.Equal(("Fungicida", 1500f, 20f), (salvos.NomeProdutoP1, salvos.TanqueP1, salvos.PorcentagemNivelTanqueP1));
        Assert.Equal((StringsLiquido.Produto2, 1000f, 25f), (salvos.NomeProdutoP2, salvos.TanqueP2, salvos.PorcentagemNivelTanqueP2));
        Assert.Equal(1, popups);
        // The save button turns off again once the save has been done.
        Assert.False(tela.IsSalvarEnabled);
    }

    [Fact]
    public async Task TankSettingsShowAMissingOrNonPositiveCapacityAs1000AndTakeTheAlarmFromIt()
    {
        using var b = await Bancada.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental);
        // These values are left unsaved in ParametrosEditaveis, and the screen still shows them.
        var p = b.Controlador.ParametrosEditaveis;
        (p.TanqueP1, p.PorcentagemNivelTanqueP1) = (null, 15f);
        (p.TanqueP2, p.PorcentagemNivelTanqueP2) = (2000f, null);
        (p.TanqueP3, p.PorcentagemNivelTanqueP3) = (-500f, 20f);
        var tela = b.Tela<ModeloApresentacaoConfiguracaoDoTanque>();

        await tela.Run(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental);

        // P1 has a null capacity, which shows as 1000, so its alarm is 15% of 1000 = 150. P2 has a
        // null percentage, which gives an alarm of 0. P3 has −500, which shows as 1000, so its
        // alarm is 20% = 200.
        Assert.Equal([(1000f, 150f), (2000f, 0f), (1000f, 200f)], tela.DadosCapacidadeCollection.Select(l => (l.CapacidadeDoTanque, l.LtNivelAlarme)));
    }

    [Fact]
    public async Task TankSettingsValidationBlocksSaving()
    {
        var (b, tela) = await Configuracao(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);
        using var _ = b;
        var linha = Assert.Single(tela.DadosCapacidadeCollection);

        // Each case must disable saving and then restore it, so every case starts from the same
        // valid row: 2000 L with a 300 L alarm.
        void Invalido(Action mudar, Action desfazer)
        {
            mudar();
            Assert.False(tela.IsSalvarEnabled);
            desfazer();
            Assert.True(tela.IsSalvarEnabled);
        }

        Invalido(() => linha.NomeProduto = "", () => linha.NomeProduto = "Herbicida");
        // A zero capacity blocks saving.
        Invalido(() => linha.CapacidadeDoTanque = 0, () => linha.CapacidadeDoTanque = 2000);
        Invalido(() => linha.CapacidadeDoTanque = 300, () => linha.CapacidadeDoTanque = 2000); // alarm equal to capacity
        // An alarm above the capacity blocks saving.
        Invalido(() => linha.LtNivelAlarme = 2500, () => linha.LtNivelAlarme = 300);
        // A zero alarm blocks saving.
        Invalido(() => linha.LtNivelAlarme = 0, () => linha.LtNivelAlarme = 300);

        // After Finish, validation stops following the row, so an empty name leaves saving
        // enabled.
        await tela.Finish();
        linha.NomeProduto = "";
        Assert.True(tela.IsSalvarEnabled);
    }
}
