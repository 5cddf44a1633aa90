/*
 * Tests the incremental and positional spraying-simulation screens on a bench that runs a
 * controller of a chosen type. Simulacao picks the screen by controller type, runs it and applies
 * a 100 L/ha dose. The tests then await the screen's commands and read the results back over the
 * bus: H-bridge valve commands, the flow controller's command, and the controller's saved
 * parameters. Some tests break the electronics by disposing them, giving components identities the
 * electronics lack, or starting new electronics without H-bridge outputs, and then check the flags
 * and dialogs shown. Timing checks poll the flow command until the expected kind appears.
 */
using System.Diagnostics;
using System.Windows.Input;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Telas;

public class SimulacaoTests
{
    /// <summary>
    /// Single-product controllers of each kind, used by most tests.
    /// </summary>
    private const IdentidadeTipoControladorPulverizacao Incremental = IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental;
    private const IdentidadeTipoControladorPulverizacao Posicional = IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional;

    /// <summary>
    /// Treats every type whose value is at most LiquidoProduto3Incremental as incremental, so the
    /// result depends on the enum's order.
    /// </summary>
    private static bool EIncremental(IdentidadeTipoControladorPulverizacao tipo) => tipo <= IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental;

    /// <summary>
    /// Only creates the screen. Run is what accepts or refuses the controller.
    /// </summary>
    private static ModeloApresentacaoSimulacaoBase NovaTela(Bancada b, bool incremental)
        => incremental ? b.Tela<ModeloApresentacaoSimulacaoIncremental>() : b.Tela<ModeloApresentacaoSimulacaoPosicional>();

    /// <summary>The simulation screen of the controller's kind, run on it as the host runs it, spraying 100 L/ha at 10 km/h.</summary>
    private static async Task<ModeloApresentacaoSimulacaoBase> Simulacao(Bancada b)
    {
        var tela = NovaTela(b, EIncremental(b.Controlador.Identidade));
        await tela.Run(b.Controlador);
        // Setting NovaDoseTeorica does not change the dose by itself; the dose is applied only
        // when ComandoAlterarDose runs.
        tela.NovaDoseTeorica = 100;
        await Executar(tela.ComandoAlterarDose);
        return tela;
    }

    /// <summary>
    /// Screens expose ICommand. Casting to SynchronizedCommand lets the test await the command
    /// until it finishes.
    /// </summary>
    private static Task Executar(ICommand comando, object parametro = null) => ((SynchronizedCommand)comando).ExecuteAsync(parametro);

    private static IdentidadeDispositivo Dispositivo(Bancada b) => b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo;

    /// <summary>
    /// Reads the H-bridge command the electronics currently hold for a valve output, which is what
    /// the screen actually drove.
    /// </summary>
    private static async Task<ComandoSaidaPonteH> Valvula(Bancada b, ComponenteTeorico componente)
        => (await b.Bus.Send(new ObterSaidaPonteH(Dispositivo(b), componente.IdentidadeComponente))).GetValue().Comando;

    /// <summary>
    /// Reads the command held by product 1's incremental flow controller, ComponenteTeorico1.
    /// </summary>
    private static async Task<ComandoControladorFluxoIncremental> ComandoFluxo(Bancada b)
        => (await b.Bus.Send(new ObterControladorFluxoIncremental(Dispositivo(b), b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente))).GetValue().Comando;

    /// <summary>Waits (at most 3 s) for the flow controller's command to become one of the kind.</summary>
    private static async Task<ComandoControladorFluxoIncremental> AguardarComando(Bancada b, TipoComandoControladorFluxoIncremental tipo)
    {
        // Polls every 20 ms. After 3 s it returns the last command read even if the kind never
        // appeared, so the caller's assert reports the mismatch.
        var limite = Stopwatch.StartNew();
        ComandoControladorFluxoIncremental comando;
        while ((comando = await ComandoFluxo(b)).TipoComando != tipo && limite.Elapsed < TimeSpan.FromSeconds(3))
            await Task.Delay(20);
        return comando;
    }

    [Theory]
    [InlineData(Incremental)]
    [InlineData(Posicional)]
    public async Task AFlowReadingGivesTheAppliedDoseOverTheOpenSections(IdentidadeTipoControladorPulverizacao tipo)
    {
        using var b = await Bancada.Criar(tipo);
        // The controller is paused before the screen runs.
        b.Controlador.Pausado = true;
        var tela = await Simulacao(b);
        var produto = tela.ProdutoSelecionado;

        // Turning all sections on and then toggling section "2" leaves two of the three sections
        // open.
        await Executar(tela.ComandoAlterarStatusTodasSecoes);
        await Executar(tela.ComandoAlterarStatusSecao, "2");
        // Sends a 20 L/min command to the flow unit of whichever kind is in use, and the screen
        // then reads 20 L/min as the actual flow.
        var fluxo = b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente;
        if (EIncremental(tipo))
            await b.Bus.Send(new AlterarComandoControladorFluxoIncremental(Dispositivo(b), fluxo, new ComandoControladorFluxoIncremental(20f)));
        else
            await b.Bus.Send(new AlterarComandoControladorFluxo(Dispositivo(b), fluxo, new ComandoControladorFluxo(20f)));

        // 100 L/ha at 10 km/h over the two open 6 m sections is 20 L/min, and back.
        Assert.Equal(20f, produto.LitrosPorMinutoTeorico, 3);
        Assert.Equal(20f, produto.LitrosPorMinuto, 3);
        // The applied dose is compared with the 100 L/ha that was set, to two decimals.
        Assert.Equal(100f, produto.DosagemAplicada, 2);
    }

    [Fact]
    public async Task TurningAllSectionsOnGivesTheTheoreticalFlowOfTheWholeBoom()
    {
        using var b = await Bancada.Criar(Incremental);
        var tela = await Simulacao(b);

        await Executar(tela.ComandoAlterarStatusTodasSecoes);

        // 100 L/ha at 10 km/h over 18 m is 30 L/min.
        Assert.Equal(30f, tela.ProdutoSelecionado.LitrosPorMinutoTeorico, 3);
    }

    [Fact]
    public async Task SpeedStaysWithin0And99_9AndTheDoseNeedsAValueAbove0()
    {
        using var b = await Bancada.Criar(Incremental);
        var tela = await Simulacao(b);
        // The simulated speed starts at 10 km/h.
        Assert.Equal(10f, tela.VelocidadeSimulada);
        // Section "0" is the only open one, 6 m wide, so the flow is 100 L/ha × 10 km/h × 6 m /
        // 600 = 10 L/min.
        await Executar(tela.ComandoAlterarStatusSecao, "0");
        Assert.Equal(10f, tela.ProdutoSelecionado.LitrosPorMinutoTeorico, 3);

        // An increment from 99.8 stops at the 99.9 ceiling, which disables further increments.
        tela.VelocidadeSimulada = 99.8f;
        await Executar(tela.ComandoIncrementarVelocidade);
        Assert.Equal(99.9f, tela.VelocidadeSimulada);
        Assert.False(tela.HabilitaIncrementoVelocidade);
        // A decrement from 0.2 stops at 0, which disables decrementing and makes the theoretical
        // flow 0.
        tela.VelocidadeSimulada = 0.2f;
        await Executar(tela.ComandoDecrementarVelocidade);
        Assert.Equal(0f, tela.VelocidadeSimulada);
        Assert.False(tela.HabilitaDecrementoVelocidade);
        Assert.Equal(0f, tela.ProdutoSelecionado.LitrosPorMinutoTeorico);
        // One increment from 0 re-enables both speed buttons.
        await Executar(tela.ComandoIncrementarVelocidade);
        Assert.True(tela.HabilitaDecrementoVelocidade && tela.HabilitaIncrementoVelocidade);

        // A dose of 0 cannot be set but 250 can. Once 250 is applied, the set button is disabled.
        tela.NovaDoseTeorica = 0;
        Assert.False(tela.HabilitaDefinirValor);
        tela.NovaDoseTeorica = 250;
        Assert.True(tela.HabilitaDefinirValor);
        await Executar(tela.ComandoAlterarDose);
        Assert.Equal(250f, tela.ProdutoSelecionado.DoseTeorica);
        Assert.False(tela.HabilitaDefinirValor);
    }

    [Fact]
    public async Task FlowLimitsOutsideTheFlowControllersRangeShowTheMessageAndAreNotTaken()
    {
        using var b = await Bancada.Criar(Incremental);
        var fluxo = b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente;
        // Configures the flow unit with 40 and 2, which the rest of the test shows to be the
        // accepted maximum and minimum flow.
        await b.Bus.Send(new ConfigurarControladorFluxoIncremental(Dispositivo(b), fluxo, new ConfiguracaoControladorFluxoIncremental(40, 2)));
        var tela = await Simulacao(b);
        var produto = tela.ProdutoSelecionado;
        (float maxima, float minima) = (produto.VazaoMaxima, produto.VazaoMinima);

        // 41 is above that range and 1.5 is below it.
        tela.NovaVazaoMaxima = 41;
        await Executar(tela.ComandoAlterarVazaoMaxima);
        tela.NovaVazaoMinima = 1.5f;
        await Executar(tela.ComandoAlterarVazaoMinima);

        // Both values are refused: the product's limits stay unchanged and one error dialog
        // appears per refusal, maximum first.
        Assert.Equal((maxima, minima), (produto.VazaoMaxima, produto.VazaoMinima));
        Assert.Equal([StringsLiquido.VazaoForaLimiteMaxConteudo, StringsLiquido.VazaoForaLimiteMinConteudo], b.Dialogo.Shown.Select(m => m.Message));
        Assert.All(b.Dialogo.Shown, m => Assert.Equal((StringsLiquido.VazaoForaLimiteTitulo, EventLevel.Error), (m.Title, m.Level)));

        // Within the range they are taken, and each is checked against the other.
        tela.NovaVazaoMaxima = 40;
        await Executar(tela.ComandoAlterarVazaoMaxima);
        Assert.Equal(40f, produto.VazaoMaxima);
        Assert.False(tela.HabilitaDefinirVazaoMaxima);
        // A minimum above the current maximum of 40 cannot be set.
        tela.NovaVazaoMinima = 41;
        Assert.False(tela.HabilitaDefinirVazaoMinima);
        tela.NovaVazaoMinima = 2;
        Assert.True(tela.HabilitaDefinirVazaoMinima);
        await Executar(tela.ComandoAlterarVazaoMinima);
        Assert.Equal(2f, produto.VazaoMinima);
        // Accepted values add no dialogs to the two already shown.
        Assert.Equal(2, b.Dialogo.Shown.Count);
    }

    [Fact]
    public async Task MinimumFlowIsSavedOnlyWhenTheQuestionIsAnsweredYes()
    {
        using var b = await Bancada.Criar(Incremental);
        var tela = await Simulacao(b);
        float? salva = b.Controlador.Parametros.VazaoMinimoP1;
        // Applying a minimum flow changes it only in the simulation and offers to save it.
        tela.NovaVazaoMinima = 5;
        await Executar(tela.ComandoAlterarVazaoMinima);
        Assert.False(tela.SalvouVazaoMinima);
        Assert.True(tela.VisivelSalvarVazaoMinima);

        // The bench dialog answers the save question with Cancel, so VazaoMinimoP1 keeps its saved
        // value and the offer stays visible.
        b.Dialogo.QuestionAnswer = MessageDialogResult.Cancel;
        await Executar(tela.ComandoSalvarVazaoMinima);
        Assert.Equal(salva, b.Controlador.Parametros.VazaoMinimoP1);
        Assert.False(tela.SalvouVazaoMinima);
        Assert.True(tela.VisivelSalvarVazaoMinima);

        // Answering Ok writes 5 to VazaoMinimoP1 and hides the offer.
        b.Dialogo.QuestionAnswer = MessageDialogResult.Ok;
        await Executar(tela.ComandoSalvarVazaoMinima);
        Assert.Equal(5f, b.Controlador.Parametros.VazaoMinimoP1);
        Assert.True(tela.SalvouVazaoMinima);
        Assert.False(tela.VisivelSalvarVazaoMinima);
        // The save question was asked once per attempt, twice in all.
        Assert.Equal([StringsLiquido.SalvarVazaoMinimaConteudo, StringsLiquido.SalvarVazaoMinimaConteudo],
            b.Dialogo.Shown.Where(m => m.IsQuestion).Select(m => m.Message));
    }

    [Fact]
    public async Task SectionCommandsDriveTheSelectedProductsValvesOnly()
    {
        using var b = await Bancada.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental);
        // Only product 1's general valve is set to invert.
        b.Controlador.Parametros.InverterValvulaP1 = true;
        var tela = await Simulacao(b);
        var d = b.Controlador.DispositivoControlando;

        await Executar(tela.ComandoAlterarStatusTodasSecoes);

        // While spraying, product switching is locked and manual mode is offered.
        Assert.True(tela.Status);
        Assert.False(tela.HabilitaTrocaProduto);
        Assert.True(tela.HabilitaBotaoManual);
        // The inverted general valve opens the other way; the section valves are not inverted.
        Assert.Equal(new ComandoSaidaPonteH(100, false, true), await Valvula(b, d.ComponenteTeorico2));
        // Each section's valve for product 1 is its ComponenteTeorico0, and for product 2 its
        // ComponenteTeorico2.
        foreach (var secao in d.SecoesComponente)
            Assert.Equal(new ComandoSaidaPonteH(100, true, false), await Valvula(b, secao.ComponenteTeorico0));
        // Product 2 is not selected: its valves are left alone.
        var repouso = new ComandoSaidaPonteH(0, false, false);
        Assert.Equal(repouso, await Valvula(b, d.ComponenteTeorico4));
        foreach (var secao in d.SecoesComponente)
            Assert.Equal(repouso, await Valvula(b, secao.ComponenteTeorico2));

        // Toggling section "1" drives only its valve at full power the opposite way, while the
        // other two stay as they were.
        await Executar(tela.ComandoAlterarStatusSecao, "1");
        Assert.Equal([true, false, true], tela.Secoes.Select(s => s.Status));
        Assert.Equal(
            [new ComandoSaidaPonteH(100, true, false), new ComandoSaidaPonteH(100, false, true), new ComandoSaidaPonteH(100, true, false)],
            await Task.WhenAll(d.SecoesComponente.Select(s => Valvula(b, s.ComponenteTeorico0))));

        // Turning everything off reverses each command. The inverted general valve now gets the
        // non-inverted form, and the sections get the reversed one.
        await Executar(tela.ComandoAlterarStatusTodasSecoes);
        Assert.False(tela.Status);
        Assert.Equal(new ComandoSaidaPonteH(100, true, false), await Valvula(b, d.ComponenteTeorico2));
        foreach (var secao in d.SecoesComponente)
            Assert.Equal(new ComandoSaidaPonteH(100, false, true), await Valvula(b, secao.ComponenteTeorico0));
    }

    [Fact]
    public async Task AValveTheElectronicsLackIsFlaggedAndTheGeneralValveFailureStopsSprayingOnce()
    {
        using var b = await Bancada.Criar(Incremental);
        var d = b.Controlador.DispositivoControlando;
        // Identities 900 and 901 make the general valve and the second section's valve components
        // the electronics do not have.
        d.ComponenteTeorico2.IdentidadeComponente = new IdentidadeComponente(900);
        d.SecoesComponente[1].ComponenteTeorico0.IdentidadeComponente = new IdentidadeComponente(901);
        var tela = await Simulacao(b);

        await Executar(tela.ComandoAlterarStatusTodasSecoes);

        // The failed general valve flags the product and turns spraying back off. Of the sections,
        // only the second is flagged.
        Assert.True(tela.ProdutoSelecionado.SemComunicacao);
        Assert.False(tela.Status);
        Assert.Equal([false, true, false], tela.ProdutoSelecionado.Secoes.Select(s => s.SemComunicacao));
        // The failure is reported in exactly one error dialog.
        var falha = Assert.Single(b.Dialogo.Shown);
        Assert.Equal((StringsLiquido.FalhaValvulaGeralConteudo, StringsLiquido.FalhaValvulaGeralTitulo, EventLevel.Error),
            (falha.Message, falha.Title, falha.Level));

        // Flagged once: a later failure neither repeats the message nor stops spraying again.
        await Executar(tela.ComandoAlterarStatusTodasSecoes);
        Assert.True(tela.Status);
        Assert.Single(b.Dialogo.Shown);
    }

    [Fact]
    public async Task AGeneralValveFailingToCloseLeavesSprayingOff()
    {
        using var b = await Bancada.Criar(Incremental);
        var tela = await Simulacao(b);
        await Executar(tela.ComandoAlterarStatusTodasSecoes);
        Assert.True(tela.Status);

        // The electronics start again without their H-bridge outputs: closing the valves fails.
        b.Micro.Dispose();
        // New electronics start on the same bus and clock with flow units but no H-bridge outputs,
        // and are disposed at the end of the test.
        using var semValvulas = Bancada.NovoMicro(b.Bus, b.Relogio, fluxosIncrementais: 3, fluxos: 3, pontesH: 0);
        // Toggling all sections now tries to close the valves, which fails.
        await Executar(tela.ComandoAlterarStatusTodasSecoes);

        // Although closing failed, the screen, the product and every section report off, and one
        // general-valve failure dialog is shown.
        Assert.True(tela.ProdutoSelecionado.SemComunicacao);
        Assert.False(tela.Status);
        Assert.False(tela.ProdutoSelecionado.Status);
        Assert.All(tela.Secoes, s => Assert.False(s.Status));
        Assert.Equal(StringsLiquido.FalhaValvulaGeralConteudo, Assert.Single(b.Dialogo.Shown).Message);
    }

    [Fact]
    public async Task ProductNamesComeFromTheEditableParameters()
    {
        using var b = await Bancada.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental);
        // The names are set without saving the parameters, and the screen still shows them.
        var p = b.Controlador.ParametrosEditaveis;
        (p.NomeProdutoP1, p.NomeProdutoP2, p.NomeProdutoP3) = ("Herbicida", "Fungicida", "Inseticida");

        var tela = await Simulacao(b);

        Assert.Equal(["Herbicida", "Fungicida", "Inseticida"], tela.Produtos.Select(produto => produto.Nome));
    }

    [Fact]
    public async Task HeldPowerSendsPlusOrMinus80PercentAndReleaseHoldsTheValveAfter400Ms()
    {
        using var b = await Bancada.Criar(Incremental);
        b.Controlador.Pausado = true;
        var tela = await Simulacao(b);
        await Executar(tela.ComandoAlterarStatusTodasSecoes);
        // Manual mode while spraying enables both power buttons.
        tela.Manual = true;
        Assert.True(tela.HabilitaIncrementoPotencia && tela.HabilitaDecrementoPotencia);

        foreach ((bool incrementar, float potencia) in new[] { (true, 80f), (false, -80f) })
        {
            // Holding a button sends a Potencia command of +80 or −80 at once.
            if (incrementar) tela.IncrementarPotenciaPressionado = true;
            else tela.DecrementarPotenciaPressionado = true;
            var comando = await ComandoFluxo(b);
            Assert.Equal((TipoComandoControladorFluxoIncremental.Potencia, potencia), (comando.TipoComando, comando.Potencia.Value));

            // The clock starts just before release, so the measured delay covers the whole hold.
            var solto = Stopwatch.StartNew();
            if (incrementar) tela.IncrementarPotenciaPressionado = false;
            else tela.DecrementarPotenciaPressionado = false;
            // Release zeroes the theoretical power at once, but the Potencia command stays for a
            // while. Manter is expected between 350 ms and 3 s later, where the lower bound allows
            // timer slack around 400 ms.
            Assert.Equal(0f, tela.ProdutoSelecionado.PotenciaTeorica.Value);
            Assert.Equal(TipoComandoControladorFluxoIncremental.Potencia, (await ComandoFluxo(b)).TipoComando);
            Assert.Equal(TipoComandoControladorFluxoIncremental.Manter, (await AguardarComando(b, TipoComandoControladorFluxoIncremental.Manter)).TipoComando);
            Assert.InRange(solto.ElapsedMilliseconds, 350, 3000);
        }
    }

    [Fact]
    public async Task PositionalScreenOffersNoPowerAndLeavesWhileSprayingWithoutAPowerCommand()
    {
        using var b = await Bancada.Criar(Posicional);
        var tela = await Simulacao(b);

        await Executar(tela.ComandoAlterarStatusTodasSecoes);
        Assert.True(tela.Status);
        // The positional screen does not enable the manual button while spraying.
        Assert.False(tela.HabilitaBotaoManual);

        // Leaving with spraying on stops the power, which the positional flow controller has not.
        await tela.Finish();
    }

    [Theory]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental, 1)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental, 2)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental, 3)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional, 1)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional, 2)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional, 3)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoIsobus, 0)]
    public async Task EachScreenTakesItsOwnKindOfControllerWithAProductPerProductAndRefusesTheOther(IdentidadeTipoControladorPulverizacao tipo, int produtos)
    {
        using var b = await Bancada.Criar(tipo);
        var d = b.Controlador.DispositivoControlando;

        // Both screens are tried on each type.
        foreach (bool incremental in new[] { true, false })
        {
            var tela = NovaTela(b, incremental);
            // A type with no products (LiquidoIsobus here) or a screen of the other kind makes Run
            // throw InvalidOperationException.
            if (produtos == 0 || incremental != EIncremental(tipo))
            {
                await Assert.ThrowsAsync<InvalidOperationException>(() => tela.Run(b.Controlador));
                continue;
            }

            // Products map in order to flow units 1, 3, 5 and general valves 2, 4, 6, taking as
            // many as the type has products.
            await tela.Run(b.Controlador);
            Assert.Equal(
                new[] { d.ComponenteTeorico1, d.ComponenteTeorico3, d.ComponenteTeorico5 }.Take(produtos).Select(c => c.IdentidadeComponente),
                tela.Produtos.Select(p => p.IdentidadeControladorFluxoPrincipal));
            Assert.Equal(
                new[] { d.ComponenteTeorico2, d.ComponenteTeorico4, d.ComponenteTeorico6 }.Take(produtos).Select(c => c.IdentidadeComponente),
                tela.Produtos.Select(p => p.IdentidadeValvulaGeral));
            // The first product starts selected.
            Assert.Same(tela.Produtos[0], tela.ProdutoSelecionado);
            // Finish is awaited before the other screen runs on the same bench.
            await tela.Finish();
        }
    }
}
