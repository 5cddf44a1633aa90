/*
 * Tests for the flowmeter calibration screens of the incremental and positional liquid
 * controllers. The Calibracao helpers prepare a paused product 1 controller with a dose, a
 * simulated speed and 30 nozzles, and save them. Before running a screen, they swap its popups for
 * counting Popup objects. Each test goes start, stabilise, wait for the collection prompt, collect
 * samples, stop and save, and checks the commands sent over the bus to the simulated electronics,
 * the stored settings, and the valves through their H-bridge outputs. AguardarPrompt has to
 * publish status from the simulated electronics, because the screen only sees flow readings when
 * one arrives. The new flowmeter value is the current one times the flowmeter flow over the
 * collected flow, for example 100 × 30 / 33.
 */
using System.Diagnostics;
using System.Windows.Input;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Telas;

/// <summary>A popup of the view: counts how often the screen opened it.</summary>
internal sealed class Popup : ICommand
{
    /// <summary>
    /// Counts Execute calls. Tests read it through Calibracao.Vezes.
    /// </summary>
    public int Vezes { get; private set; }

    /// <summary>
    /// The accessors are empty, so the event is never raised, and CanExecute below always allows
    /// execution.
    /// </summary>
    public event EventHandler CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => Vezes++;
}

/// <summary>
/// The calibration screens on a product 1 controller (three 6 m sections, 30 nozzles) paused by the
/// host, at 100 L/ha and a simulated 10 km/h: a theoretical flow of 30 L/min.
/// </summary>
internal static class Calibracao
{
    /// <summary>
    /// The dose is 100 L/ha, the speed 10 km/h and the width is three 6 m sections, 18 m in all, so
    /// the flow is 100 × 10 × 18 / 600 = 30 L/min.
    /// </summary>
    public const float Lpm = 30f;

    /// <summary>
    /// The speed is nullable so that a test can start with no simulated speed and check the
    /// screen's prompt for one.
    /// </summary>
    public static async Task<Bancada> Preparar(IdentidadeTipoControladorPulverizacao tipo, float dose = 100f, float? velocidade = 10f)
    {
        var b = await Bancada.Criar(tipo);
        b.Controlador.Pausado = true;
        b.Controlador.TrocarComando(dose);
        b.Controlador.ParametrosEditaveis.VelocidadeSimulada = velocidade;
        b.Controlador.ParametrosEditaveis.QuantidadeDeBicosP1 = 30;
        // The save result is asserted, so a failed setup stops the test here instead of later on
        // an unrelated check.
        Assert.True(await b.Controlador.SalvarConfiguracao());
        return b;
    }

    public static async Task<T> Abrir<T>(Bancada b) where T : ModeloApresentacaoTesteCalibracaoBase
    {
        var tela = b.Tela<T>();
        // The popups are replaced before Run, so any popup the screen opens while running is
        // counted.
        tela.ShowPopupIniciarColeta = new Popup();
        tela.ShowPopupValorDiferente = new Popup();
        tela.ShowPopupNaoSalvou = new Popup();
        await tela.Run(b.Controlador);
        return tela;
    }

    /// <summary>
    /// The cast throws if the command is not a SynchronizedCommand. Awaiting it lets the assertions
    /// see the command's finished effects.
    /// </summary>
    public static Task Executar(ICommand comando) => ((SynchronizedCommand)comando).ExecuteAsync(null);

    /// <summary>
    /// This only works on popups installed by Abrir; any other ICommand fails the cast.
    /// </summary>
    public static int Vezes(ICommand popup) => ((Popup)popup).Vezes;

    /// <summary>The electronics keep reporting the flow until the screen opens the collection prompt (15 s at most).</summary>
    public static async Task AguardarPrompt(Bancada b, ModeloApresentacaoTesteCalibracaoBase tela)
    {
        // The screen is checked before each wait, so a prompt already open returns at once.
        // Otherwise one status is published every 100 ms, and the test fails once 15 s have
        // passed.
        var limite = Stopwatch.StartNew();
        while (Vezes(tela.ShowPopupIniciarColeta) == 0)
        {
            Assert.True(limite.Elapsed < TimeSpan.FromSeconds(15), "the collection prompt did not open");
            await Task.Delay(100);
            await b.Micro.PublicarStatus();
        }
    }

    /// <summary>A sample of the given millilitres from one nozzle over the test time.</summary>
    public static Task Coletar(ModeloApresentacaoTesteCalibracaoBase tela, float ml)
    {
        // MlColetado must be set before the command runs, because the command adds the sample from
        // that value.
        tela.MlColetado = ml;
        return Executar(tela.ComandoAdicionarColeta);
    }

    /// <summary>
    /// Reads the H-bridge output command on the controlling device for the given component.
    /// </summary>
    public static async Task<ComandoSaidaPonteH> Valvula(Bancada b, ComponenteTeorico componente)
        => (await b.Bus.Send(new ObterSaidaPonteH(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo, componente.IdentidadeComponente))).GetValue().Comando;

    /// <summary>The general valve and every section valve of product 1 are open (true) or closed (false).</summary>
    public static async Task AssertValvulas(Bancada b, bool abertas)
    {
        var d = b.Controlador.DispositivoControlando;
        // The general valve, ComponenteTeorico2, is checked first, followed by each section's
        // ComponenteTeorico0. A valve counts as open when Horario is true and AntiHorario is
        // false.
        foreach (var componente in d.SecoesComponente.Select(s => s.ComponenteTeorico0).Prepend(d.ComponenteTeorico2))
        {
            var comando = await Valvula(b, componente);
            Assert.Equal(abertas, comando.Horario);
            Assert.Equal(!abertas, comando.AntiHorario);
        }
    }

    /// <summary>
    /// The alarm is looked up on DispositivoAplicando, not on the controlling device used by the
    /// other helpers.
    /// </summary>
    public static async Task<bool> Calibrado(Bancada b)
        => (await ServicoApontamentoAlarmeResumido.Obter(b.Bus, b.Controlador.DispositivoAplicando.Identidade.IdentidadeDispositivo))
            .Any(a => a.Identidade.IdentidadeAlarme == FabricaIdentidadeAlarmePulverizacao.SistemaCalibrado);
}

public class TesteCalibracaoIncrementalTests
{
    /// <summary>
    /// Reads the last command sent to product 1's incremental flow controller, ComponenteTeorico1.
    /// </summary>
    private static async Task<ComandoControladorFluxoIncremental> Comando(Bancada b)
        => (await b.Bus.Send(new ObterControladorFluxoIncremental(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
            b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente))).GetValue().Comando;

    /// <summary>The flowmeter constant stored (theoretical) and in the electronics.</summary>
    private static async Task<(float Teorico, float Real)> Pulsos(Bancada b)
    {
        var d = b.Controlador.DispositivoControlando;
        // The stored settings are looked up by the component's Identidade, and the electronics by
        // its IdentidadeComponente.
        var teorico = (await b.Bus.Send(new ObterControladorFluxoIncrementalTeorico(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico1.Identidade))).GetValue();
        var real = (await b.Bus.Send(new ObterControladorFluxoIncremental(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico1.IdentidadeComponente))).GetValue();
        return (teorico.Configuracao.FlowmeterK, real.Configuracao.FlowmeterK);
    }

    [Fact]
    public async Task CalibratesOnceTheFlowHasHeldStillForFiveSeconds()
    {
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);
        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoIncremental>(b);
        Assert.Equal(100f, tela.PulsosAtuais);
        // A 60 s test makes each sample's millilitres equal its millilitres per minute, so 1000 mL
        // is 1.0 L/min.
        tela.TempoTeste = 60;

        var desde = Stopwatch.StartNew();
        await Calibracao.Executar(tela.ComandoIniciarTeste);

        // Starting sends the 30 L/min target, opens every valve and locks product selection while
        // the flow stabilises.
        Assert.Equal(EstadoCalibracao.Estabilizando, tela.EstadoCalibracao);
        Assert.Equal(Calibracao.Lpm, (await Comando(b)).LitrosPorMinuto, 3);
        Assert.Equal(Calibracao.Lpm, tela.LitrosTotalTeorico, 3);
        await Calibracao.AssertValvulas(b, abertas: true);
        Assert.False(tela.SelecaoProdutoHabilitado);

        // The flow is on target from the first reading; the prompt waits for 5 s of it.
        Assert.Equal(0, Calibracao.Vezes(tela.ShowPopupIniciarColeta));
        await Calibracao.AguardarPrompt(b, tela);
        // The prompt cannot come earlier than 5 s after the start.
        Assert.True(desde.Elapsed >= TimeSpan.FromSeconds(5));
        Assert.Equal(100f, tela.DoseReal, 2);

        await Calibracao.Executar(tela.ComandoIniciarColeta);
        Assert.Equal(EstadoCalibracao.Coletando, tela.EstadoCalibracao);
        // Two published readings of 30 L/min give a mean of 30 during the collection.
        await b.Micro.PublicarStatus();
        await b.Micro.PublicarStatus();
        Assert.Equal(Calibracao.Lpm, tela.LitrosMedio, 3);

        // 1.0 and 1.2 L/min from one nozzle: 33 L/min from the 30 nozzles, where the flowmeter read 30.
        await Calibracao.Coletar(tela, 1000);
        await Calibracao.Coletar(tela, 1200);
        Assert.Equal([1.0f, 1.2f], tela.Coletas);
        Assert.Equal(1.1f, tela.MediaColetas, 4);
        // The mean of 1.0 and 1.2 is 1.1 L/min per nozzle, or 33 L/min in all, so the new value is
        // 100 × 30 / 33 ≈ 90.91.
        Assert.Equal(100f * 30f / 33f, tela.NovoPulsos, 2);

        // Stopping after a collection ends in Finalizado, sends Parar and closes the valves.
        await Calibracao.Executar(tela.ComandoPararTeste);
        Assert.Equal(EstadoCalibracao.Finalizado, tela.EstadoCalibracao);
        Assert.Equal(TipoComandoControladorFluxoIncremental.Parar, (await Comando(b)).TipoComando);
        await Calibracao.AssertValvulas(b, abertas: false);

        // A change of about 9% opens no confirmation. The value goes to both the stored settings
        // and the electronics, the samples are cleared, and the calibrated alarm is raised.
        await Calibracao.Executar(tela.ComandoSalvar);

        Assert.Equal(0, Calibracao.Vezes(tela.ShowPopupValorDiferente));
        Assert.Equal(StringsLiquido.NotificationBodyPulverizacaoCalibracaoSucesso, b.Dialogo.Shown[^1].Message);
        var pulsos = await Pulsos(b);
        Assert.Equal(100f * 30f / 33f, pulsos.Teorico, 2);
        Assert.Equal(100f * 30f / 33f, pulsos.Real, 2);
        Assert.Equal(100f * 30f / 33f, tela.PulsosAtuais, 2);
        Assert.Empty(tela.Coletas);
        Assert.True(await Calibracao.Calibrado(b));
    }

    [Fact]
    public async Task AProductChosenAfterTheStartCalibratesOnItsOwnStoredSettings()
    {
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental);
        // Both products get a 100 target, and product 2 also gets 30 nozzles, so its theoretical
        // flow is also 30 L/min.
        b.Controlador.TrocarComando(100f, 100f);
        b.Controlador.ParametrosEditaveis.QuantidadeDeBicosP2 = 30;
        Assert.True(await b.Controlador.SalvarConfiguracao());
        var d = b.Controlador.DispositivoControlando;
        async Task<ConfiguracaoControladorFluxoIncremental> Teorico(ComponenteTeorico c)
            => (await b.Bus.Send(new ObterControladorFluxoIncrementalTeorico(d.Identidade.IdentidadeDispositivo, c.Identidade))).GetValue().Configuracao;
        var produto1 = await Teorico(d.ComponenteTeorico1);
        // Product 1's stored value is moved to 80, so the screen's starting value shows which
        // product it is reading.
        produto1.FlowmeterK = 80f;
        await b.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico1.Identidade, produto1));
        // ComponenteTeorico3 holds product 2's flow settings. Its DutyMax is set to 90 to check
        // that saving keeps the other stored settings.
        var produto2 = await Teorico(d.ComponenteTeorico3);
        produto2.DutyMax = 90f;
        await b.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico3.Identidade, produto2));

        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoIncremental>(b);
        Assert.Equal(80f, tela.PulsosAtuais);
        tela.ProdutoSelecionado = tela.Produtos[1];
        // Choosing product 2 switches the shown value to its own stored 100.
        Assert.Equal(100f, tela.PulsosAtuais);

        tela.TempoTeste = 30;
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        await Calibracao.AguardarPrompt(b, tela);
        await Calibracao.Executar(tela.ComandoIniciarColeta);
        await b.Micro.PublicarStatus();
        // 400 mL in 30 s is 0.8 L/min a nozzle, 24 L/min from the 30 nozzles against the flowmeter's 30.
        await Calibracao.Coletar(tela, 400);
        await Calibracao.Executar(tela.ComandoPararTeste);
        await Calibracao.Executar(tela.ComandoSalvar);

        var salvo = await Teorico(d.ComponenteTeorico3);
        // The new value is 100 × 30 / 24 = 125. DutyMax stays at 90, so only the flowmeter value
        // changed.
        Assert.Equal((125f, 90f), (salvo.FlowmeterK, salvo.DutyMax));
        var real = (await b.Bus.Send(new ObterControladorFluxoIncremental(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico3.IdentidadeComponente))).GetValue();
        Assert.Equal(125f, real.Configuracao.FlowmeterK, 2);
        var intocado = await Teorico(d.ComponenteTeorico1);
        // Product 1 keeps its 80 and its DutyMax of 100.
        Assert.Equal((80f, 100f), (intocado.FlowmeterK, intocado.DutyMax));
    }

    [Fact]
    public async Task StartNeedsDoseAndSpeedAndAStopBeforeCollectingShutsTheFlowAndValves()
    {
        // Both the dose and the speed are missing, so the start is refused twice before it works.
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental, dose: 0, velocidade: null);
        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoIncremental>(b);

        await Calibracao.Executar(tela.ComandoIniciarTeste);
        // The dose is checked before the speed.
        Assert.Equal(StringsLiquido.InformeDoseTeorica, b.Dialogo.Shown[^1].Message);

        tela.DoseTeorica = 100;
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        Assert.Equal(StringsLiquido.InformeVelocidadeSimulada, b.Dialogo.Shown[^1].Message);

        // A refused start leaves the test not started, the flow controller on Parar and the
        // general valve closed.
        Assert.False(tela.TesteIniciado);
        Assert.Equal(TipoComandoControladorFluxoIncremental.Parar, (await Comando(b)).TipoComando);
        Assert.False((await Calibracao.Valvula(b, b.Controlador.DispositivoControlando.ComponenteTeorico2)).Horario);

        tela.VelocidadeSimulada = 10;
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        Assert.Equal(Calibracao.Lpm, (await Comando(b)).LitrosPorMinuto, 3);

        // A stop before any collection returns to NaoInicializado and unlocks product selection,
        // unlike Finalizado after a collection.
        await Calibracao.Executar(tela.ComandoPararTeste);
        Assert.Equal(TipoComandoControladorFluxoIncremental.Parar, (await Comando(b)).TipoComando);
        await Calibracao.AssertValvulas(b, abertas: false);
        Assert.Equal(EstadoCalibracao.NaoInicializado, tela.EstadoCalibracao);
        Assert.True(tela.SelecaoProdutoHabilitado);
    }

    [Fact]
    public async Task AFailedStopDuringASampleLeavesTheTestRunningAndAStopAgainTriesAgain()
    {
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);
        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoIncremental>(b);
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        await Calibracao.Executar(tela.ComandoIniciarColeta);
        // The incremental flow controller is disconnected from the simulated electronics, so the
        // stop command cannot reach it.
        Assert.True(await b.Micro.DesconectarControladorFluxoIncremental(b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente));

        // A failed stop shows one dialog and leaves the test running in Coletando, with the valves
        // still open.
        await Calibracao.Executar(tela.ComandoPararTeste);
        Assert.Single(b.Dialogo.Shown);
        Assert.True(tela.TesteIniciado);
        Assert.Equal(EstadoCalibracao.Coletando, tela.EstadoCalibracao);
        Assert.False(tela.TesteCompletado);
        await Calibracao.AssertValvulas(b, abertas: true);

        // A second stop tries again and shows a second dialog.
        await Calibracao.Executar(tela.ComandoPararTeste);
        Assert.Equal(2, b.Dialogo.Shown.Count);
    }

    [Fact]
    public async Task SaveAsksFirstAboveTwentyFivePercentAndRejectsInvalidPulses()
    {
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);
        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoIncremental>(b);
        tela.TempoTeste = 60;

        // 1.5 L/min a nozzle is 45 L/min against the flowmeter's 30: 66.7 pulses, a third off.
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        await Calibracao.Executar(tela.ComandoIniciarColeta);
        await b.Micro.PublicarStatus();
        await Calibracao.Coletar(tela, 1500);
        await Calibracao.Executar(tela.ComandoPararTeste);
        // 100 × 30 / 45 ≈ 66.67 is a third below the current 100, above the 25% limit.
        Assert.Equal(100f * 30f / 45f, tela.NovoPulsos, 2);

        // The confirmation opens, nothing is written and no calibrated alarm is raised.
        await Calibracao.Executar(tela.ComandoSalvar);
        Assert.Equal(1, Calibracao.Vezes(tela.ShowPopupValorDiferente));
        Assert.Equal((100f, 100f), await Pulsos(b));
        Assert.False(await Calibracao.Calibrado(b));

        // Confirmed in that popup, it is saved.
        tela.SalvarComDiferenca = true;
        await Calibracao.Executar(tela.ComandoSalvar);
        Assert.Equal(1, Calibracao.Vezes(tela.ShowPopupValorDiferente));
        var pulsos = await Pulsos(b);
        Assert.Equal(100f * 30f / 45f, pulsos.Teorico, 2);
        Assert.Equal(100f * 30f / 45f, pulsos.Real, 2);
        Assert.True(await Calibracao.Calibrado(b));

        // A sample taken before any flowmeter reading gives 0 pulses: refused, and the test starts over.
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        await Calibracao.Executar(tela.ComandoIniciarColeta);
        await Calibracao.Coletar(tela, 1000);
        await Calibracao.Executar(tela.ComandoPararTeste);
        Assert.Equal(0f, tela.NovoPulsos);

        // The invalid value is refused with a notice. The test is reset with its samples cleared,
        // and the stored value stays at the earlier 66.67.
        await Calibracao.Executar(tela.ComandoSalvar);
        Assert.Equal(StringsLiquido.PulsoInvalido, b.Dialogo.Shown[^1].Message);
        Assert.Equal(EstadoCalibracao.NaoInicializado, tela.EstadoCalibracao);
        Assert.Empty(tela.Coletas);
        Assert.Equal(100f * 30f / 45f, (await Pulsos(b)).Teorico, 2);
    }
}

public class TesteCalibracaoPosicionalTests
{
    /// <summary>
    /// Reads the last command sent to product 1's positional flow controller, which stores
    /// PulsosPorLitro instead of FlowmeterK.
    /// </summary>
    private static async Task<ComandoControladorFluxo> Comando(Bancada b)
        => (await b.Bus.Send(new ObterControladorFluxo(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
            b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente))).GetValue().Comando;

    private static async Task<(float Teorico, float Real)> Pulsos(Bancada b)
    {
        var d = b.Controlador.DispositivoControlando;
        var teorico = (await b.Bus.Send(new ObterControladorFluxoTeorico(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico1.Identidade))).GetValue();
        var real = (await b.Bus.Send(new ObterControladorFluxo(d.Identidade.IdentidadeDispositivo, d.ComponenteTeorico1.IdentidadeComponente))).GetValue();
        return (teorico.Configuracao.PulsosPorLitro, real.Configuracao.PulsosPorLitro);
    }

    [Fact]
    public async Task CalibratesOnceTheFlowHasHeldStillForFiveSeconds()
    {
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional);
        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoPosicional>(b);
        Assert.Equal(100f, tela.PulsosAtuais);
        // A 30 s test doubles each sample to get millilitres per minute, so 400 mL is 0.8 L/min.
        tela.TempoTeste = 30;

        var desde = Stopwatch.StartNew();
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        Assert.Equal(Calibracao.Lpm, (await Comando(b)).LitrosPorMinuto, 3);
        await Calibracao.AssertValvulas(b, abertas: true);
        Assert.Equal(0, Calibracao.Vezes(tela.ShowPopupIniciarColeta));
        await Calibracao.AguardarPrompt(b, tela);
        Assert.True(desde.Elapsed >= TimeSpan.FromSeconds(5));

        await Calibracao.Executar(tela.ComandoIniciarColeta);
        await b.Micro.PublicarStatus();
        // 400 mL in 30 s is 0.8 L/min a nozzle, 24 L/min from the 30 nozzles against the flowmeter's 30.
        await Calibracao.Coletar(tela, 400);
        Assert.Equal(0.8f, tela.MediaColetas, 4);
        // 0.8 L/min times 30 nozzles is 24 L/min, so the new value is 100 × 30 / 24 = 125.
        Assert.Equal(125f, tela.NovoPulsos, 2);

        await Calibracao.Executar(tela.ComandoPararTeste);
        Assert.Equal(TipoComandoControladorFluxo.Parar, (await Comando(b)).TipoComando);
        await Calibracao.AssertValvulas(b, abertas: false);

        await Calibracao.Executar(tela.ComandoSalvar);

        Assert.Equal(0, Calibracao.Vezes(tela.ShowPopupValorDiferente));
        // Saving writes 125 to both the stored settings and the electronics.
        Assert.Equal((125f, 125f), await Pulsos(b));
        Assert.Equal(125f, tela.PulsosAtuais, 2);
        Assert.True(await Calibracao.Calibrado(b));
    }

    [Fact]
    public async Task ClearDropsTheSamplesAndBackWarnsOnceWhenUnsavedThenStopsAndLeaves()
    {
        using var b = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional);
        using var tela = await Calibracao.Abrir<ModeloApresentacaoTesteCalibracaoPosicional>(b);
        tela.TempoTeste = 60;
        await Calibracao.Executar(tela.ComandoIniciarTeste);
        await Calibracao.Executar(tela.ComandoIniciarColeta);
        await b.Micro.PublicarStatus();

        // A cleared sample is out of the next mean.
        await Calibracao.Coletar(tela, 1500);
        // Clearing empties the samples and resets the computed value to 0 without stopping the
        // test.
        await Calibracao.Executar(tela.ComandoLimpar);
        Assert.Empty(tela.Coletas);
        Assert.Equal(0f, tela.NovoPulsos);
        await Calibracao.Coletar(tela, 1000);
        // 1000 mL in 60 s is 1 L/min, or 30 L/min from the nozzles, which equals the flowmeter, so
        // the value stays at 100.
        Assert.Equal(1f, tela.MediaColetas, 4);
        Assert.Equal(100f, tela.NovoPulsos, 2);

        // Back with an unsaved sample warns and stays; back again stops the test and leaves.
        await tela.GoBack();
        Assert.Equal(1, Calibracao.Vezes(tela.ShowPopupNaoSalvou));
        // The first back neither navigates away nor stops the flow.
        Assert.Empty(b.Navegacao.WentBackFrom);
        Assert.Equal(Calibracao.Lpm, (await Comando(b)).LitrosPorMinuto, 3);

        await tela.GoBack();
        Assert.Equal(1, Calibracao.Vezes(tela.ShowPopupNaoSalvou));
        // The second back does not warn again; it stops the flow, closes the valves and navigates
        // back from this screen.
        Assert.Equal([tela], b.Navegacao.WentBackFrom);
        Assert.Equal(TipoComandoControladorFluxo.Parar, (await Comando(b)).TipoComando);
        await Calibracao.AssertValvulas(b, abertas: false);
    }

    [Fact]
    public async Task EachScreenRefusesTheOtherControllerType()
    {
        using var incremental = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);
        using var posicional = await Calibracao.Preparar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional);

        // Running either screen on the other controller type throws an InvalidOperationException,
        // and the test expects the ArgumentException inside to name the "input" parameter.
        var erro = await Assert.ThrowsAsync<InvalidOperationException>(() => incremental.Tela<ModeloApresentacaoTesteCalibracaoPosicional>().Run(incremental.Controlador));
        Assert.Equal("input", Assert.IsType<ArgumentException>(erro.InnerException).ParamName);
        erro = await Assert.ThrowsAsync<InvalidOperationException>(() => posicional.Tela<ModeloApresentacaoTesteCalibracaoIncremental>().Run(posicional.Controlador));
        Assert.Equal("input", Assert.IsType<ArgumentException>(erro.InnerException).ParamName);
    }
}
