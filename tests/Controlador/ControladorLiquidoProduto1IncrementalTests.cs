/*
 * Drives a product-1 incremental liquid controller on a Bancada and checks what it commands and
 * reports. Each test builds its own bench, three 6 m sections unless widths are given, already
 * auto-configured and started. Pulverizar sets the dose and opens the sprayer and every section.
 * Each Passo moves the hand clock, publishes the micro's status and then feeds a position reading.
 * The results are read back over the same Bus: the flow and valve commands through the two helpers
 * below, and the open alarm records through AlarmesAbertos.
 */
using System.Collections.Concurrent;
using System.Reflection;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
using Solribex.Maquina.Mensagens;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido;
using Tipo = Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador.IdentidadeTipoControladorPulverizacao;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;

public class ControladorLiquidoProduto1IncrementalTests
{
    /// <summary>
    /// Asks the Bus for the H-bridge output that the theoretical component maps to on the
    /// controlling device, and returns its last command. The tests expect Horario to be true while
    /// spraying and false after Finalizar.
    /// </summary>
    private static async Task<ComandoSaidaPonteH> ComandoValvula(Bancada b, ComponenteTeorico componente)
        => (await b.Bus.Send(new ObterSaidaPonteH(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo, componente.IdentidadeComponente))).GetValue().Comando;

    /// <summary>
    /// Reads the incremental flow controller mapped to ComponenteTeorico1, the slot these tests use
    /// for product 1, and returns its current command: a target in L/min and a command type.
    /// </summary>
    private static async Task<ComandoControladorFluxoIncremental> ComandoFluxo(Bancada b)
        => (await b.Bus.Send(new ObterControladorFluxoIncremental(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
            b.Controlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente))).GetValue().Comando;

    [Fact]
    public async Task SpraysAtTheTargetDoseConsumesTheTankAndShutsDown()
    {
        using var b = await Bancada.Criar();
        Assert.True(b.Controlador.Configurado);
        // Filling the tank makes the level known, so the consumption shows up in NivelTanqueP1.
        await b.Controlador.AbastecerTanque(600);
        b.Pulverizar(100);
        // The pressure is written straight into the controller's sensors; the asserts below expect
        // it to be copied to every section.
        b.Controlador.Sensores.PressaoBarP1 = 3f;

        await b.Passos(3, 10);

        // 100 L/ha at 10 km/h over 18 m is 30 L/min, 10 L/min a section.
        var c = b.Controlador;
        Assert.Equal(30f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);
        Assert.All(c.SensoresSecaoEditavel, s => Assert.Equal(10f, s.VazaoLpmP1.Value, 3));
        // The real dose is worked back from the section flow: 6 m at 10 km/h covers 0.1 ha/min,
        // and 10 L/min / 0.1 ha/min = 100 L/ha, so the error against the 100 target is 0.
        Assert.All(c.SensoresSecaoEditavel, s => Assert.Equal(100f, s.DoseRealP1.Value, 2));
        Assert.All(c.SensoresSecaoEditavel, s => Assert.Equal(0f, s.ErroDaDoseP1.Value, 2));
        Assert.Equal(30f, c.SensoresEditavel.VazaoLpmP1.Valor, 3);
        // The sections carry the pressure read, not the speed.
        Assert.All(c.SensoresSecaoEditavel, s => Assert.Equal(3f, s.PressaoBarP1.Value));
        Assert.Equal(3f, c.SensoresEditavel.PressaoBarP1.Valor);
        // The flow started at the second reading; the third gave 0.5 L (30 L/min for 1 s).
        Assert.Equal(599.5f, c.Indicadores.NivelTanqueP1.Value, 3);
        Assert.Equal(0.5f, c.Indicadores.TotalAplicadoP1, 3);
        Assert.True((await ComandoValvula(b, c.DispositivoControlando.ComponenteTeorico2)).Horario);
        foreach (var secao in c.DispositivoControlando.SecoesComponente)
            Assert.True((await ComandoValvula(b, secao.ComponenteTeorico0)).Horario);

        // Finalizar is expected to send Parar to the flow controller and to drop every valve
        // output out of Horario.
        await c.Finalizar();

        Assert.Equal(TipoComandoControladorFluxoIncremental.Parar, (await ComandoFluxo(b)).TipoComando);
        Assert.False((await ComandoValvula(b, c.DispositivoControlando.ComponenteTeorico2)).Horario);
        foreach (var secao in c.DispositivoControlando.SecoesComponente)
            Assert.False((await ComandoValvula(b, secao.ComponenteTeorico0)).Horario);
    }

    [Fact]
    public async Task FlowReadingIsSharedByTheOpenSectionsWidthAndIgnoredWhilePaused()
    {
        // The widths are uneven so that the split by width shows: 4 + 6 + 8 = 18 m.
        using var b = await Bancada.Criar([4f, 6f, 8f]);
        b.Pulverizar(100);
        b.Controlador.StatusControladorEditavel.Secoes[1].Status = false;

        await b.Passos(3, 10);

        // Without a calibrated return the flow is for the 12 m open: 20 L/min.
        var secoes = b.Controlador.SensoresSecaoEditavel;
        // 20 L/min is shared by width among the 12 m open: 4/12 of it is 20/3 and 8/12 is 40/3,
        // and the closed section gets 0.
        Assert.Equal(20f / 3f, secoes[0].VazaoLpmP1.Value, 3);
        Assert.Equal(0f, secoes[1].VazaoLpmP1.Value);
        Assert.Equal(40f / 3f, secoes[2].VazaoLpmP1.Value, 3);
        Assert.False((await ComandoValvula(b, b.Controlador.DispositivoControlando.SecoesComponente[1].ComponenteTeorico0)).Horario);

        // The pause is set before section 1 reopens, so the step after it must neither give that
        // section a reading nor move the 20 L/min command.
        b.Controlador.Pausado = true;
        b.Controlador.StatusControladorEditavel.Secoes[1].Status = true;
        await b.Passo(10);

        Assert.Equal(0f, secoes[1].VazaoLpmP1.Value);
        Assert.Equal(20f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);
    }

    [Fact]
    public async Task TheoreticalFlowIsClampedAndScaledToTheOpenWidth()
    {
        using var b = await Bancada.Criar();
        var c = b.Controlador;
        b.Pulverizar(100);
        // The computed 30 L/min is under this minimum, so the command is raised to 45.
        c.ParametrosEditaveis.VazaoMinimoP1 = 45f;
        await b.Passos(2, 10);
        Assert.Equal(45f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);

        c.ParametrosEditaveis.VazaoMinimoP1 = 0f;
        // A maximum of 24 under the computed 30 caps the command; the minimum is set to 0 first so
        // that it does not raise the command again.
        c.ParametrosEditaveis.VazaoMaximoP1 = 24f;
        await b.Passo(10);
        Assert.Equal(24f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);

        // One of three sections closed: the limits scale to two thirds, 24 becomes 16.
        c.StatusControladorEditavel.Secoes[0].Status = false;
        await b.Passo(10);
        Assert.Equal(16f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);

        // With a calibrated return the full boom counts.
        c.ParametrosEditaveis.VazaoMaximoP1 = 0f;
        // Section 0 stays closed, yet the expected 30 L/min is the full 18 m figure, not the 20
        // for 12 m. A maximum of 0 no longer caps the command.
        c.Parametros.RetornoCalibradoP1 = true;
        await b.Passo(10);
        Assert.Equal(30f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);

        // With the sprayer off the command falls to 0, whatever the widths and limits.
        c.StatusControladorEditavel.Status = false;
        await b.Passo(10);
        Assert.Equal(0f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);
    }

    [Fact]
    public async Task DoseAndErrorAreZeroForZeroTargetZeroWidthAndStoppedMachine()
    {
        // The middle section has zero width, and its dose must come out 0 and not a division by
        // zero.
        using var b = await Bancada.Criar([6f, 0f, 6f]);
        var c = b.Controlador;
        b.Pulverizar(100);
        await b.Passos(2, 10);
        Assert.Equal(100f, c.SensoresSecaoEditavel[0].DoseRealP1.Value, 2);
        Assert.Equal(0f, c.SensoresSecaoEditavel[1].DoseRealP1.Value);

        // A target of 0 sets the theoretical dose to 0 at once, before any step, and the error
        // after a step stays 0.
        c.TrocarComando(0f);
        Assert.Equal(0f, c.Sensores.DoseTeoricaP1);
        Assert.All(c.SensoresSecao, s => Assert.Equal(0f, s.DoseTeoricaP1.Value));
        await b.Passo(10);
        Assert.Equal(0f, c.SensoresSecaoEditavel[0].ErroDaDoseP1.Value);

        // The three-value form sets every product's target; even on this product-1 controller the
        // sections show 50 for P2.
        c.TrocarComando(100f, 50f, 20f);
        Assert.All(c.SensoresSecaoEditavel, s => Assert.Equal(50f, s.DoseTeoricaP2.Value));
        // Three readings at rest empty the speed filter.
        await b.Passos(3, 0);
        Assert.Equal(0f, c.SensoresSecaoEditavel[0].DoseRealP1.Value);
    }

    [Fact]
    public async Task TankLevelsTotalsAndYields()
    {
        using var b = await Bancada.Criar();
        var c = b.Controlador;
        // Never filled: level unknown, it stays null.
        b.Pulverizar(100);
        // One step gives no flow yet, so the worked and total yields are still 0.
        await b.Passo(10);
        Assert.Null(c.Indicadores.NivelTanqueP1);
        Assert.Equal(0f, c.Indicadores.RendimentoTrabalhado);
        Assert.Equal(0f, c.Indicadores.RendimentoTotal);

        // A null amount leaves P2 unknown, while P3 becomes 5.
        await c.AbastecerTanque(0.7f, null, 5f);
        Assert.Null(c.Indicadores.NivelTanqueP2);
        Assert.Equal(5f, c.Indicadores.NivelTanqueP3);
        // With the step before the fill there are four steps in all. The third and fourth each
        // count 0.5 L (30 L/min for 1 s), so 1 L is used.
        await b.Passos(3, 10);

        // Floored at zero: 0.7 L less 1 L used.
        Assert.Equal(0f, c.Indicadores.NivelTanqueP1);
        Assert.Equal(1f, c.Indicadores.TotalAplicadoP1, 3);
        Assert.True(c.Indicadores.AreaTrabalhada > 0);
        // The worked yield is the worked area times 3600 over the worked time.
        Assert.Equal(c.Indicadores.AreaTrabalhada * 3600 / c.Indicadores.TempoTrabalhado, c.Indicadores.RendimentoTrabalhado, 3);

        // Obter lists every record, closed ones too; the filling is recorded, but it must not stay
        // open.
        var registros = await ServicoApontamentoAlarmeResumido.Obter(b.Bus, c.DispositivoAplicando.Identidade.IdentidadeDispositivo);
        Assert.Contains(registros, r => r.Identidade.IdentidadeAlarme == FabricaIdentidadeAlarmePulverizacao.SistemaAbastecido);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.SistemaAbastecido, await b.AlarmesAbertos());
    }

    [Fact]
    public async Task TankAlarmOpensUnderItsLevelAndClearsOnRefill()
    {
        using var b = await Bancada.Criar();
        var c = b.Controlador;
        // 20 % of a 600 L tank puts the alarm level at 120 L, and 100 L is under it.
        c.Parametros.TanqueP1 = 600f;
        c.Parametros.PorcentagemNivelTanqueP1 = 20f;
        await c.AbastecerTanque(100f);
        // A step at rest is enough to run the tank check.
        await b.Passo(0);
        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.CapacidadeDoTanque, await b.AlarmesAbertos());

        // 600 L is back over the 120 L level, so the next step closes the alarm.
        await c.AbastecerTanque(600f);
        await b.Passo(0);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.CapacidadeDoTanque, await b.AlarmesAbertos());
    }

    [Fact]
    public async Task MinimumFlowAlarmWaitsMoreThanThreeSecondsThenFlowStoppedAndBothClear()
    {
        using var b = await Bancada.Criar();
        var c = b.Controlador;
        b.Pulverizar(100);
        // With a 5 L/min minimum, any dose at rest gives a flow under it.
        c.ParametrosEditaveis.VazaoMinimoP1 = 5f;

        // Standing still, the flow is 0 against a dose: under the minimum.
        await b.Passos(4, 0);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.VazaoMinima, await b.AlarmesAbertos());

        // The fifth one-second step is the first to open VazaoMinima, and FluxoParado opens with
        // it.
        await b.Passo(0);
        var abertos = await b.AlarmesAbertos();
        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.VazaoMinima, abertos);
        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.FluxoParado, abertos);

        // A target of 0 closes both alarms on the next step.
        c.TrocarComando(0f);
        await b.Passo(0);
        abertos = await b.AlarmesAbertos();
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.VazaoMinima, abertos);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.FluxoParado, abertos);
    }

    [Fact]
    public async Task MaximumFlowAlarmWaitsMoreThanThreeSecondsAndClears()
    {
        using var b = await Bancada.Criar();
        var c = b.Controlador;
        b.Pulverizar(100);
        await b.Passos(2, 10);
        // Paused, the last reading (30 L/min) stays while the maximum drops under it.
        c.Pausado = true;
        c.ParametrosEditaveis.VazaoMaximoP1 = 20f;

        // Four steps over the maximum are not enough; the fifth opens VazaoMaxima.
        await b.Passos(4, 10);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.VazaoMaxima, await b.AlarmesAbertos());
        await b.Passo(10);
        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.VazaoMaxima, await b.AlarmesAbertos());

        // The test expects a maximum of 0 to clear the alarm on the next step, while the frozen 30
        // L/min reading stays.
        c.ParametrosEditaveis.VazaoMaximoP1 = 0f;
        await b.Passo(10);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.VazaoMaxima, await b.AlarmesAbertos());
    }

    [Fact]
    public async Task GpsLossIsRaisedAtOnceAndClearedWithTheFix()
    {
        using var b = await Bancada.Criar();

        // A single invalid position opens the GPS alarm with no delay.
        await b.Passo(10, qualidade: EnumTipoQualidadeSensorPosicao.Invalido);
        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.PerdaSinalGps, await b.AlarmesAbertos());

        // Passo defaults to RtkFixo, a fix, which closes it.
        await b.Passo(10);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.PerdaSinalGps, await b.AlarmesAbertos());
    }

    [Fact]
    public async Task AFailedAlarmRegistrationDoesNotStopLaterChecks()
    {
        using var b = await Bancada.Criar();
        // The test reaches the private field requestHandlers of Bus by reflection, so renaming
        // that field or changing its type breaks the test.
        var handlers = (ConcurrentDictionary<Type, Func<object, CancellationToken, Task<object>>>)typeof(Bus)
            .GetField("requestHandlers", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(b.Bus)!;
        var registro = handlers[typeof(CadastrarApontamentoAlarmeResumido)];
        // Any alarm registration now fails, and the exception comes out of Passo.
        handlers[typeof(CadastrarApontamentoAlarmeResumido)] = (_, _) => Task.FromException<object>(new InvalidOperationException("registry unavailable"));
        await Assert.ThrowsAsync<InvalidOperationException>(() => b.Passo(10, qualidade: EnumTipoQualidadeSensorPosicao.Invalido));

        // With the handler put back, the same invalid step must register the alarm, so the earlier
        // failure left no state that blocks the check.
        handlers[typeof(CadastrarApontamentoAlarmeResumido)] = registro;
        await b.Passo(10, qualidade: EnumTipoQualidadeSensorPosicao.Invalido);

        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.PerdaSinalGps, await b.AlarmesAbertos());
    }

    [Fact]
    public async Task AutomaticConfigurationNeedsFourBridgesMoreThanSections()
    {
        // Three sections need seven bridges, sections + 4, so six fails both the configuration and
        // the check.
        using var poucas = await Bancada.Criar(pontesH: 6, configurar: false, iniciar: false);
        Assert.False(await poucas.Controlador.ConfigurarAutomaticamente(default));
        Assert.False(await poucas.Controlador.ChecarConfiguracao(default));
        // The main valve's bridge is the sixth, so one section needs six as well.
        using var umaSecao = await Bancada.Criar([6f], pontesH: 5, configurar: false, iniciar: false);
        Assert.False(await umaSecao.Controlador.ConfigurarAutomaticamente(default));

        // The default seven bridges suit three sections.
        using var b = await Bancada.Criar(configurar: false, iniciar: false);
        Assert.True(await b.Controlador.ConfigurarAutomaticamente(default));
        Assert.True(await b.Controlador.ChecarConfiguracao(default));
    }

    [Fact]
    public async Task UnconfiguredControllerRaisesValveWithoutCommunication()
    {
        // The controller is started but never configured.
        using var b = await Bancada.Criar(configurar: false);
        Assert.False(b.Controlador.Configurado);

        await b.Passo(0);

        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.ValvulaSemComunicacao, await b.AlarmesAbertos());
    }
    [Fact]
    public async Task UnpluggingItsOwnFlowControllerRaisesTheAlarmAndASpareOneAnnouncedTakesOver()
    {
        // This overload builds the micro with three incremental flow controllers, so there are
        // spares to take over.
        using var b = await Bancada.Criar(Tipo.LiquidoProduto1Incremental, [6f, 6f]);
        var c = b.Controlador;
        var slot = c.DispositivoControlando.ComponenteTeorico1;
        b.Pulverizar(100);
        // After the unplug, the next step must mark the controller unconfigured and open
        // ValvulaSemComunicacao.
        Assert.True(await b.Micro.DesconectarControladorFluxoIncremental(slot.IdentidadeComponente));
        await b.Passo(10);
        Assert.False(c.Configurado);
        Assert.Contains(FabricaIdentidadeAlarmePulverizacao.ValvulaSemComunicacao, await b.AlarmesAbertos());

        // The slot is pointed at the first incremental flow controller the micro lists, and
        // ControladorFluxoIncrementalCadastrado is published. Two steps later the controller is
        // configured again and the alarm is closed.
        var todos = (await b.Bus.Send(new ObterTodosControladoresFluxoIncremental(c.DispositivoControlando.Identidade.IdentidadeDispositivo, b.Micro.Identidade))).GetValue();
        slot.IdentidadeComponente = todos[0].Identidade;
        await b.Bus.Publish(new ControladorFluxoIncrementalCadastrado(slot.IdentidadeComponente));
        await b.Passos(2, 10);

        Assert.True(c.Configurado);
        Assert.DoesNotContain(FabricaIdentidadeAlarmePulverizacao.ValvulaSemComunicacao, await b.AlarmesAbertos());
        // 100 L/ha at 10 km/h over 12 m: 20 L/min on the spare one.
        Assert.Equal(20f, (await ComandoFluxo(b)).LitrosPorMinuto, 3);
    }
}
