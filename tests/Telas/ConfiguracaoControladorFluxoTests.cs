/*
 * Tests the positional and incremental flow-controller settings screens on a running bench
 * controller of the matching kind. Each screen is built by Bancada.Tela and started with Run. Run
 * takes the screen's own type name, which differs from the controller's. Two copies of the
 * settings are compared. The stored one belongs to the theoretical slot, slot.Identidade. The one
 * in the electronics belongs to the component the slot maps to, slot.IdentidadeComponente.
 * Commands are awaited through ExecuteAsync. After every action the Habilitar flags are checked,
 * and those flags gate saving, writing, restoring and reading back.
 */
using System.Windows.Input;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Presentation.View;
using Tipo = Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador.IdentidadeTipoControladorPulverizacao;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Telas;

/// <summary>The positional flow-controller settings screen, run on a running positional controller.</summary>
public class ConfiguracaoControladorFluxoTests
{
    /// <summary>
    /// Casts to SynchronizedCommand so the test can await the command. A command of another type
    /// would throw InvalidCastException here.
    /// </summary>
    internal static Task Executar(ICommand comando) => ((SynchronizedCommand)comando).ExecuteAsync(null);

    private static async Task<ModeloApresentacaoConfiguracaoControladorFluxo> Abrir(Bancada b, Tipo tipo)
    {
        var tela = b.Tela<ModeloApresentacaoConfiguracaoControladorFluxo>();
        await tela.Run(tipo);
        return tela;
    }

    /// <summary>
    /// Reads the stored settings kept for the slot's theoretical identity, on behalf of the
    /// controller's Solicitante.
    /// </summary>
    private static async Task<ConfiguracaoControladorFluxo> Guardada(Bancada b, ComponenteTeorico slot)
        => (await b.Bus.Send(new ObterControladorFluxoTeorico(b.Controlador.Solicitante, slot.Identidade))).GetValue().Configuracao;

    /// <summary>
    /// Reads the settings held in the electronics for the component the slot maps to.
    /// </summary>
    private static async Task<ConfiguracaoControladorFluxo> NaEletronica(Bancada b, ComponenteTeorico slot)
        => (await b.Bus.Send(new ObterControladorFluxo(b.Controlador.Solicitante, slot.IdentidadeComponente))).GetValue().Configuracao;

    [Fact]
    public async Task LoadsEachProductsStoredSettingsAndSavesTheEditToThatProduct()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto3Posicional);
        var d = b.Controlador.DispositivoControlando;
        // ComponenteTeorico5 is product 3's slot. Its stored settings differ from the defaults:
        // the first constructor argument shows up later as LpmSetPointMax 60.
        await b.Bus.Send(new ConfigurarControladorFluxoTeorico(b.Controlador.Solicitante, d.ComponenteTeorico5.Identidade,
            new ConfiguracaoControladorFluxo(60, 2) { ZonaMorta = new Percent(3), PotenciaMinima = new Percent(10), PotenciaMaxima = new Percent(90) }));

        // Quadruplo is the screen's name for the three-product positional controller.
        var tela = await Abrir(b, Tipo.Quadruplo);

        Assert.Equal(3, tela.Produtos.Count);
        Assert.Equal(tela.Produtos[0], tela.ProdutoSelecionado);
        // Product 1 has only the stored defaults: dead zone 0 and power 0 to 100. With nothing
        // edited, saving is disabled.
        Assert.Equal((0f, 0f, 100f), (tela.ZonaMorta, tela.PotenciaMinimo, tela.PotenciaMaximo));
        Assert.False(tela.HabilitarCalibracao);

        tela.ProdutoSelecionado = tela.Produtos[2];
        // Selecting product 3 loads that product's stored settings.
        Assert.Equal((3f, 10f, 90f), (tela.ZonaMorta, tela.PotenciaMinimo, tela.PotenciaMaximo));

        tela.PotenciaMaximo = 70;
        Assert.True(tela.HabilitarCalibracao);
        // Saving writes only the selected product's stored settings: product 3 gets 70, and
        // product 1 keeps 100.
        await Executar(tela.ComandoCalibrarFluxo);

        var produto3 = await Guardada(b, d.ComponenteTeorico5);
        Assert.Equal((70f, 3f, 60f), (produto3.PotenciaMaxima.Value, produto3.ZonaMorta.Value, produto3.LpmSetPointMax));
        Assert.Equal(100f, (await Guardada(b, d.ComponenteTeorico1)).PotenciaMaxima.Value);
        Assert.False(tela.HabilitarCalibracao);
        // Once saved, the electronics can be read back.
        Assert.True(tela.HabilitarReal);
        Assert.Empty(b.Dialogo.Shown);
    }

    [Fact]
    public async Task PowerRangeCheckEnablesOrBlocksSaveWriteAndRestore()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Posicional);
        var tela = await Abrir(b, Tipo.ControladorPulverizacaoPosicional);
        bool[] Acoes() => [tela.HabilitarCalibracao, tela.HabilitarCalibracaoReal, tela.HabilitarRestaurar];

        // The minimum is set above the maximum, so all three actions are blocked.
        tela.PotenciaMinimo = 60;
        tela.PotenciaMaximo = 40;
        Assert.Equal([false, false, false], Acoes());

        tela.PotenciaMaximo = 80;
        Assert.Equal([true, true, true], Acoes());
        // An edit blocks reading the electronics over it.
        Assert.False(tela.HabilitarReal);

        // A negative minimum is blocked even though it is under the maximum.
        tela.PotenciaMinimo = -1;
        Assert.Equal([false, false, false], Acoes());
        tela.PotenciaMinimo = 60;

        // The settings the view edits directly go through the same check; another setting keeps its outcome.
        tela.ConfiguracaoControladorFluxo.PotenciaMaxima = new Percent(20);
        tela.ConfiguracaoControladorFluxo.PotenciaMinima = new Percent(50);
        Assert.Equal([false, false, false], Acoes());
        tela.ConfiguracaoControladorFluxo.LpmSetPointMax = 90;
        Assert.Equal([false, false, false], Acoes());
        // A maximum equal to the minimum, 50 and 50, passes the check.
        tela.ConfiguracaoControladorFluxo.PotenciaMaxima = new Percent(50);
        Assert.Equal([true, true, true], Acoes());
    }

    [Fact]
    public async Task WritesToTheElectronicsRestoresTheStoredSettingsAndReadsTheElectronicsBack()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Posicional);
        var d = b.Controlador.DispositivoControlando;
        var tela = await Abrir(b, Tipo.ControladorPulverizacaoPosicional);

        tela.ZonaMorta = 5;
        tela.ConfiguracaoControladorFluxo.LpmSetPointMax = 80;
        Assert.True(tela.HabilitarCalibracaoReal);
        // Writing goes to the electronics only; the stored dead zone stays 0, and writing is
        // disabled until the next edit.
        await Executar(tela.ComandoAlterarReal);

        var eletronica = await NaEletronica(b, d.ComponenteTeorico1);
        Assert.Equal((5f, 80f), (eletronica.ZonaMorta.Value, eletronica.LpmSetPointMax));
        Assert.Equal(0f, (await Guardada(b, d.ComponenteTeorico1)).ZonaMorta.Value);
        Assert.False(tela.HabilitarCalibracaoReal);

        // Restore runs only once the operator confirmed it.
        await Executar(tela.ComandoRestaurar);
        Assert.Equal(80f, tela.ConfiguracaoControladorFluxo.LpmSetPointMax);
        // Confirmed, the restore reloads the stored settings, dead zone 0 and 100 L/min, and drops
        // the edits.
        tela.RealizarRestauracao = true;
        await Executar(tela.ComandoRestaurar);
        Assert.Equal((0f, 100f), (tela.ConfiguracaoControladorFluxo.ZonaMorta.Value, tela.ConfiguracaoControladorFluxo.LpmSetPointMax));
        Assert.True(tela.HabilitarReal);

        // Reading back brings 5 and 80 from the electronics. They differ from the stored ones, so
        // saving is enabled, reading back is disabled and nothing is stored yet.
        await Executar(tela.ComandoObterReal);

        Assert.Equal(5f, tela.ZonaMorta);
        Assert.Equal(80f, tela.ConfiguracaoControladorFluxo.LpmSetPointMax);
        Assert.True(tela.HabilitarCalibracao);
        Assert.False(tela.HabilitarReal);
        Assert.Equal(0f, (await Guardada(b, d.ComponenteTeorico1)).ZonaMorta.Value);
        Assert.Empty(b.Dialogo.Shown);
    }

    [Fact]
    public async Task SwitchingProductDropsUnsavedEditsAndWorksOnTheSelectedProductsController()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto2Posicional);
        var d = b.Controlador.DispositivoControlando;
        // This call writes product 2's electronics directly, not its stored settings, so only
        // reading back shows the 4.
        await b.Bus.Send(new ConfigurarControladorFluxo(b.Controlador.Solicitante, d.ComponenteTeorico3.IdentidadeComponente,
            new ConfiguracaoControladorFluxo(100, 1) { ZonaMorta = new Percent(4), PotenciaMaxima = new Percent(100) }));
        // Triplo is the screen's name for the two-product positional controller.
        var tela = await Abrir(b, Tipo.Triplo);
        Assert.Equal(2, tela.Produtos.Count);

        // An unsaved edit on product 1 is dropped when the product changes; product 2 shows its
        // stored 0.
        tela.ZonaMorta = 9;
        tela.ProdutoSelecionado = tela.Produtos[1];
        Assert.Equal(0f, tela.ZonaMorta);
        Assert.False(tela.HabilitarCalibracao);
        Assert.True(tela.HabilitarReal);

        // Reading back and then saving copies the electronics' 4 into product 2's stored settings.
        await Executar(tela.ComandoObterReal);
        Assert.Equal(4f, tela.ZonaMorta);
        await Executar(tela.ComandoCalibrarFluxo);
        Assert.Equal(4f, (await Guardada(b, d.ComponenteTeorico3)).ZonaMorta.Value);

        // Product 1 still shows and stores 0, and going back to product 2 shows the 4 just saved.
        tela.ProdutoSelecionado = tela.Produtos[0];
        Assert.Equal(0f, tela.ZonaMorta);
        Assert.Equal(0f, (await Guardada(b, d.ComponenteTeorico1)).ZonaMorta.Value);
        tela.ProdutoSelecionado = tela.Produtos[1];
        Assert.Equal(4f, tela.ZonaMorta);
    }

    [Fact]
    public async Task ASecondRunShowsAndWritesProduct1sOwnSettings()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto2Posicional);
        var d = b.Controlador.DispositivoControlando;
        // Only product 2's stored settings are changed, to LpmSetPointMax 60.
        await b.Bus.Send(new ConfigurarControladorFluxoTeorico(b.Controlador.Solicitante, d.ComponenteTeorico3.Identidade,
            new ConfiguracaoControladorFluxo(60, 2) { PotenciaMaxima = new Percent(90) }));
        var tela = await Abrir(b, Tipo.Triplo);
        // Finish then Run again must reset the selection to product 1, with its own 100 L/min.
        await tela.Finish();
        await tela.Run(Tipo.Triplo);

        Assert.Equal(tela.Produtos[0], tela.ProdutoSelecionado);
        Assert.Equal(100f, tela.ConfiguracaoControladorFluxo.LpmSetPointMax);
        // Writing must send product 1's 100 to product 1's electronics, not product 2's 60.
        await Executar(tela.ComandoAlterarReal);
        Assert.Equal(100f, (await NaEletronica(b, d.ComponenteTeorico1)).LpmSetPointMax);
    }

    [Fact]
    public async Task ElectronicsLackingTheComponentShowAnErrorAndASlotWithoutOneDoesNothing()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Posicional);
        var slot = b.Controlador.DispositivoControlando.ComponenteTeorico1;
        var tela = await Abrir(b, Tipo.ControladorPulverizacaoPosicional);
        tela.ConfiguracaoControladorFluxo.LpmSetPointMax = 80;

        // With a slot that has no component, reading back and writing do nothing and show no
        // dialog.
        slot.IdentidadeComponente = null;
        await Executar(tela.ComandoObterReal);
        await Executar(tela.ComandoAlterarReal);
        Assert.Empty(b.Dialogo.Shown);

        // A component the micro does not have makes each command show its own error.
        slot.IdentidadeComponente = new IdentidadeComponente(999);
        await Executar(tela.ComandoObterReal);
        await Executar(tela.ComandoAlterarReal);

        Assert.Equal(
            [
                new ShownMessage("ComponenteNaoEncontrado", "Erro - Obter dados da Eletrônica", EventLevel.Error, false, MessageDialogResult.Ok),
                new ShownMessage("ComponenteNaoEncontrado", "Erro - Salvar Eletronica", EventLevel.Error, false, MessageDialogResult.Ok),
            ],
            b.Dialogo.Shown);
        // The failed read leaves the edited 80 in place.
        Assert.Equal(80f, tela.ConfiguracaoControladorFluxo.LpmSetPointMax);
        // Writing stays enabled so the operator can try again.
        Assert.True(tela.HabilitarCalibracaoReal);
    }
}

/// <summary>The incremental flow-controller settings screen, run on a running incremental controller.</summary>
public class ConfiguracaoControladorFluxoIncrementalTests
{
    /// <summary>
    /// Uses the positional class's helper, so the same cast applies.
    /// </summary>
    private static Task Executar(ICommand comando) => ConfiguracaoControladorFluxoTests.Executar(comando);

    private static async Task<ModeloApresentacaoConfiguracaoControladorFluxoIncremental> Abrir(Bancada b, Tipo tipo)
    {
        var tela = b.Tela<ModeloApresentacaoConfiguracaoControladorFluxoIncremental>();
        await tela.Run(tipo);
        return tela;
    }

    /// <summary>
    /// The stored incremental settings of the slot's theoretical identity.
    /// </summary>
    private static async Task<ConfiguracaoControladorFluxoIncremental> Guardada(Bancada b, ComponenteTeorico slot)
        => (await b.Bus.Send(new ObterControladorFluxoIncrementalTeorico(b.Controlador.Solicitante, slot.Identidade))).GetValue().Configuracao;

    /// <summary>
    /// The incremental settings held in the electronics for the component the slot maps to.
    /// </summary>
    private static async Task<ConfiguracaoControladorFluxoIncremental> NaEletronica(Bancada b, ComponenteTeorico slot)
        => (await b.Bus.Send(new ObterControladorFluxoIncremental(b.Controlador.Solicitante, slot.IdentidadeComponente))).GetValue().Configuracao;

    [Fact]
    public async Task LoadsEachProductsStoredSettingsAndSavesTheEditToThatProduct()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto3Incremental);
        var d = b.Controlador.DispositivoControlando;
        // Product 3's stored settings: the first constructor argument shows up as LpmSetPointMax
        // 60, with duty 10 to 90 and K 250.
        await b.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(b.Controlador.Solicitante, d.ComponenteTeorico5.Identidade,
            new ConfiguracaoControladorFluxoIncremental(60, 2) { DutyMin = 10, DutyMax = 90, FlowmeterK = 250 }));

        // Pulverizacao2FrentesSimplicado is the screen's name for the three-product incremental controller.
        var tela = await Abrir(b, Tipo.Pulverizacao2FrentesSimplicado);

        Assert.Equal(3, tela.Produtos.Count);
        Assert.Equal(tela.Produtos[0], tela.ProdutoSelecionado);
        // Product 1 shows the defaults: LpmSetPointMax 100 and FlowmeterK 100.
        Assert.Equal((100f, 100f), (tela.ConfiguracaoControladorFluxoIncremental.LpmSetPointMax, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK));
        Assert.False(tela.HabilitarCalibracao);

        tela.ProdutoSelecionado = tela.Produtos[2];
        var exibida = tela.ConfiguracaoControladorFluxoIncremental;
        Assert.Equal((60f, 10f, 250f), (exibida.LpmSetPointMax, exibida.DutyMin, exibida.FlowmeterK));

        // An edit on the displayed settings object itself enables saving, so the screen reacts to
        // that object's own changes.
        exibida.FlowmeterK = 300;
        Assert.True(tela.HabilitarCalibracao);
        await Executar(tela.ComandoCalibrarFluxo);

        // Only product 3's stored settings take the edit; product 1 keeps K 100.
        var produto3 = await Guardada(b, d.ComponenteTeorico5);
        Assert.Equal((300f, 60f, 90f), (produto3.FlowmeterK, produto3.LpmSetPointMax, produto3.DutyMax));
        Assert.Equal(100f, (await Guardada(b, d.ComponenteTeorico1)).FlowmeterK);
        Assert.False(tela.HabilitarCalibracao);
        Assert.True(tela.HabilitarReal);
        Assert.Empty(b.Dialogo.Shown);
    }

    [Fact]
    public async Task FlowAndPowerRangesEachBlockSaveWriteAndRestore()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Incremental);
        var tela = await Abrir(b, Tipo.FluxoIncremental);
        var c = tela.ConfiguracaoControladorFluxoIncremental;
        bool[] Acoes() => [tela.HabilitarCalibracao, tela.HabilitarCalibracaoReal, tela.HabilitarRestaurar];

        // A minimum of 120 is above the default maximum of 100 and blocks; 100, equal to it,
        // passes.
        c.LpmSetPointMin = 120;
        Assert.Equal([false, false, false], Acoes());
        c.LpmSetPointMin = 100;
        Assert.Equal([true, true, true], Acoes());
        Assert.False(tela.HabilitarReal);

        // A negative duty minimum blocks even with a valid flow range.
        c.DutyMin = -1;
        Assert.Equal([false, false, false], Acoes());
        // A valid flow range does not lift the power range's block, nor does another setting.
        c.LpmSetPointMin = 5;
        c.FlowmeterK = 120;
        Assert.Equal([false, false, false], Acoes());
        // Duty 30 over 20 is still blocked, and 30 over 30 passes.
        c.DutyMin = 30;
        c.DutyMax = 20;
        Assert.Equal([false, false, false], Acoes());
        c.DutyMax = 30;
        Assert.Equal([true, true, true], Acoes());
    }

    [Fact]
    public async Task WritesToTheElectronicsRestoresTheStoredSettingsAndReadsTheElectronicsBack()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Incremental);
        var d = b.Controlador.DispositivoControlando;
        var tela = await Abrir(b, Tipo.FluxoIncremental);

        tela.ConfiguracaoControladorFluxoIncremental.DutyMin = 20;
        Assert.True(tela.HabilitarCalibracaoReal);
        // The write reaches the electronics only; the stored duty minimum stays 0.
        await Executar(tela.ComandoAlterarReal);

        Assert.Equal(20f, (await NaEletronica(b, d.ComponenteTeorico1)).DutyMin);
        Assert.Equal(0f, (await Guardada(b, d.ComponenteTeorico1)).DutyMin);
        Assert.False(tela.HabilitarCalibracaoReal);

        // Restore runs only once the operator confirmed it.
        await Executar(tela.ComandoRestaurar);
        Assert.Equal(20f, tela.ConfiguracaoControladorFluxoIncremental.DutyMin);
        tela.RealizarRestauracao = true;
        await Executar(tela.ComandoRestaurar);
        // Confirmed, the restore loads the stored 0 over the edit.
        Assert.Equal(0f, tela.ConfiguracaoControladorFluxoIncremental.DutyMin);
        Assert.True(tela.HabilitarReal);

        // Reading back brings the electronics' 20, enables saving and disables reading back; the
        // stored value stays 0.
        await Executar(tela.ComandoObterReal);

        Assert.Equal(20f, tela.ConfiguracaoControladorFluxoIncremental.DutyMin);
        Assert.True(tela.HabilitarCalibracao);
        Assert.False(tela.HabilitarReal);
        Assert.Equal(0f, (await Guardada(b, d.ComponenteTeorico1)).DutyMin);
        Assert.Empty(b.Dialogo.Shown);
    }

    [Fact]
    public async Task SwitchingProductDropsUnsavedEditsAndWorksOnTheSelectedProductsController()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto2Incremental);
        var d = b.Controlador.DispositivoControlando;
        // The electronics of product 2's component get K 140, while its stored settings keep 100.
        await b.Bus.Send(new ConfigurarControladorFluxoIncremental(b.Controlador.Solicitante, d.ComponenteTeorico3.IdentidadeComponente,
            new ConfiguracaoControladorFluxoIncremental(100, 1) { DutyMax = 100, FlowmeterK = 140 }));
        // Pulverizacao2Frentes is the screen's name for the two-product incremental controller.
        var tela = await Abrir(b, Tipo.Pulverizacao2Frentes);
        Assert.Equal(2, tela.Produtos.Count);

        tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK = 90;
        // The unsaved K of 90 on product 1 is dropped, and product 2 shows its stored 100.
        tela.ProdutoSelecionado = tela.Produtos[1];
        Assert.Equal(100f, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK);
        Assert.False(tela.HabilitarCalibracao);
        Assert.True(tela.HabilitarReal);

        await Executar(tela.ComandoObterReal);
        Assert.Equal(140f, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK);
        // Saving stores the 140 read back for product 2 alone; product 1 keeps 100.
        await Executar(tela.ComandoCalibrarFluxo);
        Assert.Equal(140f, (await Guardada(b, d.ComponenteTeorico3)).FlowmeterK);

        tela.ProdutoSelecionado = tela.Produtos[0];
        Assert.Equal(100f, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK);
        Assert.Equal(100f, (await Guardada(b, d.ComponenteTeorico1)).FlowmeterK);
        tela.ProdutoSelecionado = tela.Produtos[1];
        Assert.Equal(140f, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK);
    }

    [Fact]
    public async Task ASecondRunShowsProduct1sOwnSettings()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto2Incremental);
        // Only product 2's stored settings change, so after a second Run product 1's defaults must
        // show.
        await b.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(b.Controlador.Solicitante, b.Controlador.DispositivoControlando.ComponenteTeorico3.Identidade,
            new ConfiguracaoControladorFluxoIncremental(60, 2) { DutyMax = 90, FlowmeterK = 140 }));
        var tela = await Abrir(b, Tipo.Pulverizacao2Frentes);
        await tela.Finish();
        await tela.Run(Tipo.Pulverizacao2Frentes);

        Assert.Equal(tela.Produtos[0], tela.ProdutoSelecionado);
        Assert.Equal((100f, 100f), (tela.ConfiguracaoControladorFluxoIncremental.LpmSetPointMax, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK));
    }

    [Fact]
    public async Task ElectronicsLackingTheComponentShowAnErrorAndASlotWithoutOneDoesNothing()
    {
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Incremental);
        var slot = b.Controlador.DispositivoControlando.ComponenteTeorico1;
        var tela = await Abrir(b, Tipo.FluxoIncremental);
        var componente = slot.IdentidadeComponente;
        tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK = 120;

        // With a slot that has no component, both commands do nothing and show no dialog.
        slot.IdentidadeComponente = null;
        await Executar(tela.ComandoObterReal);
        await Executar(tela.ComandoAlterarReal);
        Assert.Empty(b.Dialogo.Shown);

        slot.IdentidadeComponente = componente;
        // Unplugging the slot's own component from the micro makes each command show
        // ComponenteNaoEncontrado.
        Assert.True(await b.Micro.DesconectarControladorFluxoIncremental(componente));
        await Executar(tela.ComandoObterReal);
        await Executar(tela.ComandoAlterarReal);

        Assert.Equal(
            [
                new ShownMessage("ComponenteNaoEncontrado", "Erro - Obter dados da Eletrônica", EventLevel.Error, false, MessageDialogResult.Ok),
                new ShownMessage("ComponenteNaoEncontrado", "Erro - Salvar Eletronica", EventLevel.Error, false, MessageDialogResult.Ok),
            ],
            b.Dialogo.Shown);
        // The failed read keeps the edited K of 120.
        Assert.Equal(120f, tela.ConfiguracaoControladorFluxoIncremental.FlowmeterK);
        // Writing stays enabled so the operator can try again.
        Assert.True(tela.HabilitarCalibracaoReal);
    }
}
