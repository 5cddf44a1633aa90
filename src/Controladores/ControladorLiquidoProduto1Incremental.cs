/*
 * A spray controller for one liquid product that drives a flow controller, a main H-bridge valve
 * and one output per section. ChecarConfiguracao and ConfigurarAutomaticamente validate and assign
 * hardware identities on the device. Initialization then fetches the real components through
 * InicializarEletronica and caches them in fields. Bus event handlers keep those cached copies in
 * step, and rebuild them when the flow controller is registered or removed. On finalization the
 * cached outputs are driven to the controller's current status and the flow command is reset. The
 * semaphoreStatus signal serializes access to the cached components between initialization and the
 * removal handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioEmbarcado.Componentes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.SessoesDeTrabalho;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Threading;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

public partial class ControladorLiquidoProduto1Incremental : ModeloControladorPulverizacao, IDisposable
{
    private readonly object sync = new();
    /// <summary>
    /// Created signalled, so the first GetSignalAsync caller proceeds without waiting;
    /// InicializarEletronica and the removal handler both take it.
    /// </summary>
    private readonly AsyncAutoResetEvent semaphoreStatus = new(true);
    private byte cont;
    /// <summary>
    /// Cached hardware components filled by InicializarEletronica. After a successful run, at most
    /// one of pontesH and transistores is non-null, which tells the valve updates which output kind
    /// the sections use.
    /// </summary>
    private ControladorFluxoIncremental? controladorFluxoIncremental;
    private SaidaPonteH? geral;
    /// <summary>
    /// Holds the bus event registrations, so disposing it unregisters every handler at once.
    /// </summary>
    private DisposableContainer? disposable;
    private SaidaPonteH[]? pontesH;
    private SaidaTransistor[]? transistores;

    public ControladorLiquidoProduto1Incremental(Bus bus, SynchronizationContext synchronizationContext) : base(bus, synchronizationContext)
    {
        IdentidadeTipoControlador = ServicoTipoControladorPulverizacao.TipoControlador(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);

        LpmMinimoEletronicaP1 = 0.1f;
    }

    /// <summary>
    /// Passes only if the position sensor, flow controller and main bridge all check out, and the
    /// sections check out either as H-bridges or, failing that, as transistors.
    /// </summary>
    public override async Task<bool> ChecarConfiguracao(CancellationToken cancellationToken)
    {
        Requires.NotNull(DispositivoControlando, nameof(DispositivoControlando));

        if (!await ServicoComponenteSensorPosicao.ChecarComPreciso(Bus, Solicitante, DispositivoControlando.ComponenteTeoricoSensorPosicao, cancellationToken).WithSync())
            return false;
        if (!await ServicoComponenteControladorFluxoIncremental.Checar(Bus, Solicitante, DispositivoControlando.ComponenteTeorico1, cancellationToken).WithSync())
            return false;
        if (!await ServicoComponenteSaidaPonteH.Checar(Bus, Solicitante, DispositivoControlando.ComponenteTeorico2, cancellationToken).WithSync())
            return false;

        // The transistor check runs only after the section H-bridge check fails, so either output
        // kind is accepted.
        IEnumerable<ComponenteTeorico> ponteHList = DispositivoControlando.SecoesComponente.Select(x => x.ComponenteTeorico0);
        if (!await ServicoComponenteSaidaPonteH.Checar(Bus, Solicitante, ponteHList, cancellationToken).WithSync())
        {
            IEnumerable<ComponenteTeorico> transistorList = DispositivoControlando.SecoesComponente.Select(x => x.ComponenteTeorico1);
            if (!await ServicoComponenteSaidaTransistor.Checar(Bus, Solicitante, transistorList, cancellationToken).WithSync())
                return false;
        }

        return true;
    }

    /// <summary>
    /// Fills in component identities from what the microcontroller reports. It returns false as
    /// soon as a lookup fails or too few components exist, and it may leave some identities already
    /// assigned.
    /// </summary>
    public override async Task<bool> ConfigurarAutomaticamente(CancellationToken cancellationToken)
    {
        if (DispositivoControlando == null) return false;

        IdentidadeMicrocontrolador identidadeMicrocontrolador = await ServicoSessaoDeTrabalho.ObterMicrocontrolador(Bus, Solicitante, DispositivoControlando.IdentidadeEletronica, cancellationToken).WithSync();

        if (!await ServicoComponenteSensorPosicao.ConfigurarTeoricoComPreciso(Bus, Solicitante, identidadeMicrocontrolador, DispositivoControlando.ComponenteTeoricoSensorPosicao, cancellationToken).WithSync())
            return false;

        Result<ControladorFluxoIncremental[], AvisosControladorFluxoIncremental> cstFluxo = await Bus.Send(new ObterTodosControladoresFluxoIncremental(Solicitante, identidadeMicrocontrolador), cancellationToken).WithSync();
        // An empty flow controller list counts as failure, as does a failed query.
        if (!cstFluxo.TryGetValue(out ControladorFluxoIncremental[]? motores, out AvisosControladorFluxoIncremental _) || motores.Length == 0) return false;
        using IEnumerator<ControladorFluxoIncremental> fluxo = motores.OrderByDescending(x => x.Identidade.Valor).GetEnumerator();

        // The enumerator over flow controllers, sorted by descending identity, is handed to the
        // service, which picks from it for the single flow component.
        ServicoComponenteControladorFluxoIncremental.ConfigurarTeorico(fluxo, [DispositivoControlando.ComponenteTeorico1]);

        Result<SaidaPonteH[], AvisosSaidaPonteH> cstPonteH = await Bus.Send(new ObterTodasSaidasPonteH(Solicitante), cancellationToken).NoSync();
        if (!cstPonteH.TryGetValue(out SaidaPonteH[]? ponteH, out _)) return false;
        SaidaPonteH[] pontes = ponteH.OrderByDescending(x => x.Identidade.Valor).ToArray();
        // Bridges are sorted by descending identity value, so index 0 is the highest. The main
        // valve takes index 5 (so at least six bridges are needed) and sections 1 to 4 take
        // indices 0, 2, 3 and 4. Index 1 is never assigned, and sections beyond the fourth get no
        // bridge from this method.
        if (pontes.Length < Math.Max(DispositivoControlando.Secoes.Count + 4, 6)) return false;

        DispositivoControlando.ComponenteTeorico2.IdentidadeComponente = pontes[5].Identidade;
        DispositivoControlando.SecoesComponente[0].ComponenteTeorico0.IdentidadeComponente = pontes[0].Identidade;
        if (DispositivoControlando.Secoes.Count > 1) DispositivoControlando.SecoesComponente[1].ComponenteTeorico0.IdentidadeComponente = pontes[2].Identidade;
        if (DispositivoControlando.Secoes.Count > 2) DispositivoControlando.SecoesComponente[2].ComponenteTeorico0.IdentidadeComponente = pontes[3].Identidade;
        if (DispositivoControlando.Secoes.Count > 3) DispositivoControlando.SecoesComponente[3].ComponenteTeorico0.IdentidadeComponente = pontes[4].Identidade;

        return true;
    }

    /// <summary>
    /// Unregisters event handlers before releasing the semaphore, so no handler is left to run
    /// against a disposed signal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        disposable?.Dispose();
        semaphoreStatus.Dispose();
        base.Dispose(disposing);
    }

    protected override async Task ControladorInicializado(CancellationToken cancellationToken)
    {
        await base.ControladorInicializado(cancellationToken).WithSync();

        bool configurado = Configurado;
        // Electronics are set up only when already configured. If setup fails, Verify.Operation
        // then checks that the flow controller was at least found, using the component-not-found
        // message.
        if (configurado && !await InicializarEletronica(cancellationToken).WithSync())
            Verify.Operation(controladorFluxoIncremental != null, StringsLiquido.ComponenteNaoEncontrado);

        // Any earlier registrations are disposed first, so repeated initialization does not stack
        // duplicate handlers.
        disposable?.Dispose();
        disposable = [];
        disposable.Add(Bus.RegisterEventHandler<ComandoControladorFluxoIncrementalAlterado>(EventoEletronica));
        disposable.Add(Bus.RegisterEventHandler<ConfiguracaoControladorFluxoIncrementalAlterado>(EventoEletronica));
        disposable.Add(Bus.RegisterEventHandler<ControladorFluxoIncrementalDescadastrado>(EventoEletronica));
        disposable.Add(Bus.RegisterEventHandler<ControladorFluxoIncrementalCadastrado>(EventoEletronica));
        disposable.Add(Bus.RegisterEventHandler<StatusControladorFluxoIncrementalAlterado>(EventoEletronica));
    }

    protected override async Task ControladorFinalizado(CancellationToken cancellationToken)
    {
        // Handlers are removed before anything else, so bus events cannot change the cached
        // components while the outputs are being shut down.
        disposable?.Dispose();

        await base.ControladorFinalizado(cancellationToken).WithSync();

        // Skips the output shutdown unless configured with a flow controller and main valve, and
        // unless at least one section output array is cached.
        if (!(Configurado && controladorFluxoIncremental != null && geral != null) || (pontesH == null && transistores == null)) return;
        await AtualizarValvulaGeral().WithSync();

        // A fresh default command replaces the cached one. It is sent without awaiting, so the
        // section valves are updated without waiting for the flow controller's reply.
        controladorFluxoIncremental.Comando = new ComandoControladorFluxoIncremental();
        _ = Bus.Send(new AlterarComandoControladorFluxoIncremental(DispositivoControlando.Identidade.IdentidadeDispositivo, controladorFluxoIncremental.Identidade, controladorFluxoIncremental.Comando), cancellationToken);
        await AtualizarValvulasSecao().WithSync();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2000:Descartar objetos antes de perder o escopo")]
    private async Task<bool> InicializarEletronica(CancellationToken cancellationToken = default)
    {
        if (!await ServicoComponenteSensorPosicao.ConfigurarComPreciso(Bus, Solicitante, DispositivoControlando.ComponenteTeoricoSensorPosicao, cancellationToken).WithSync())
            return false;

        ControladorFluxoIncrementalTeorico? fluxoTeorico = await ServicoComponenteControladorFluxoIncremental.ObterTeorico(Bus, Solicitante, DispositivoControlando.ComponenteTeorico1, cancellationToken).WithSync();
        SaidaPonteHTeorica? geralTeorico = await ServicoComponenteSaidaPonteH.ObterTeorico(Bus, Solicitante, DispositivoControlando.ComponenteTeorico2, cancellationToken).WithSync();
        ComponenteTeorico[] ponteHList = DispositivoControlando.SecoesComponente.Select(x => x.ComponenteTeorico0).ToArray();
        ComponenteTeorico[] transistorList = DispositivoControlando.SecoesComponente.Select(x => x.ComponenteTeorico1).ToArray();
        SaidaPonteHTeorica[] ponteHTeorico = await ServicoComponenteSaidaPonteH.ObterTeorico(Bus, Solicitante, ponteHList, cancellationToken).WithSync();
        SaidaTransistorTeorica[] transistorTeorico = await ServicoComponenteSaidaTransistor.ObterTeorico(Bus, Solicitante, transistorList, cancellationToken).WithSync();
        // Needs the flow and main theoretical components, plus at least one of the two section
        // theoretical arrays; otherwise nothing is configured.
        if (!(fluxoTeorico != null && geralTeorico != null) || (ponteHTeorico == null && transistorTeorico == null)) return false;

        // Both the main bridge and every section output get the same fixed configuration values
        // before they are pushed to the real components.
        geralTeorico!.ConfiguracaoSaidaPonteH = new ConfiguracaoSaidaPonteH(0, 100, 0, 100, 120);
        foreach (SaidaPonteHTeorica ponteH in ponteHTeorico ?? [])
            ponteH.ConfiguracaoSaidaPonteH = new ConfiguracaoSaidaPonteH(0, 100, 0, 100, 120);
        foreach (SaidaTransistorTeorica transistor in transistorTeorico ?? [])
            transistor.ConfiguracaoTransistor = new ConfiguracaoSaidaTransistor(0, 100, 120);

        bool res = true;
        // Real components are fetched and assigned to fields inside the signal, so the removal
        // handler never sees a half-updated set.
        using (AsyncAutoResetSignal signal = await semaphoreStatus.GetSignalAsync(cancellationToken).NoSync())
        {
            controladorFluxoIncremental = await ServicoComponenteControladorFluxoIncremental.Obter(Bus, Solicitante, DispositivoControlando.ComponenteTeorico1, cancellationToken).WithSync();
            geral = await ServicoComponenteSaidaPonteH.Obter(Bus, Solicitante, DispositivoControlando.ComponenteTeorico2, cancellationToken).WithSync();
            pontesH = await ServicoComponenteSaidaPonteH.Obter(Bus, Solicitante, ponteHList, cancellationToken).WithSync();
            transistores = await ServicoComponenteSaidaTransistor.Obter(Bus, Solicitante, transistorList, cancellationToken).WithSync();
            if (controladorFluxoIncremental == null || geral == null) return false;

            // The && short-circuits, so once the flow controller fails to configure, the main
            // valve is not configured either.
            res = res && await ServicoComponenteControladorFluxoIncremental.Configurar(Bus, Solicitante, [fluxoTeorico], [controladorFluxoIncremental], cancellationToken).WithSync();
            res = res && await ServicoComponenteSaidaPonteH.Configurar(Bus, Solicitante, [geralTeorico], [geral], cancellationToken).WithSync();
            if (res)
            {
                // VazaoMaximoP1 only grows. Example: if the parameter is 40 and LpmSetPointMax is
                // 60, it becomes 60; with 80 it stays 80. The editable copy is then synced to it.
                if (Parametros.VazaoMaximoP1 < controladorFluxoIncremental.Configuracao.LpmSetPointMax) Parametros.VazaoMaximoP1 = controladorFluxoIncremental.Configuracao.LpmSetPointMax;
                ParametrosEditaveis.VazaoMaximoP1 = Parametros.VazaoMaximoP1;
            }

            // H-bridges take priority. When both real and theoretical bridge arrays are non-empty,
            // transistores is cleared so valve updates use the bridges.
            if (pontesH != null && pontesH.Length != 0 && ponteHTeorico != null && ponteHTeorico.Length != 0)
            {
                transistores = null;
                return res && await ServicoComponenteSaidaPonteH.Configurar(Bus, Solicitante, ponteHTeorico, pontesH, cancellationToken).WithSync();
            }
            else
            {
                // Otherwise pontesH is cleared, and success depends on having non-empty transistor
                // arrays that configure successfully.
                pontesH = null;
                if (transistores == null || transistores.Length == 0 || transistorTeorico == null || transistorTeorico.Length == 0) return false;
                return res && await ServicoComponenteSaidaTransistor.Configurar(Bus, Solicitante, transistorTeorico, transistores, cancellationToken).WithSync();
            }
        }
    }

    /// <summary>
    /// Copies a command change into the cached flow controller, but only while not paused and only
    /// for this device's flow component.
    /// </summary>
    private Task EventoEletronica(ComandoControladorFluxoIncrementalAlterado notification, CancellationToken cancellationToken)
    {
        if (controladorFluxoIncremental == null || Pausado || notification.IdentidadeComponente != DispositivoControlando.ComponenteTeorico1.IdentidadeComponente) return Task.CompletedTask;

        controladorFluxoIncremental.Comando = notification.ComandoControladorFluxoIncremental;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Same filter as the command handler, applied to configuration changes.
    /// </summary>
    private Task EventoEletronica(ConfiguracaoControladorFluxoIncrementalAlterado notification, CancellationToken cancellationToken)
    {
        if (controladorFluxoIncremental == null || Pausado || notification.IdentidadeComponente != DispositivoControlando.ComponenteTeorico1.IdentidadeComponente) return Task.CompletedTask;

        controladorFluxoIncremental.Configuracao = notification.ConfiguracaoControladorFluxoIncremental;
        return Task.CompletedTask;
    }

    private async Task EventoEletronica(ControladorFluxoIncrementalDescadastrado notification, CancellationToken cancellationToken)
    {
        // The signal is released as soon as the check is done, before InicializarEletronica is
        // called, since that method waits on the same signal.
        using (AsyncAutoResetSignal signal = await semaphoreStatus.GetSignalAsync(cancellationToken).NoSync())
            if (!Configurado || controladorFluxoIncremental == null) return;

        // Reinitialisation runs only when this product's own flow controller left; it tells
        // whether the electronics are still complete.
        if (notification.IdentidadeComponente == DispositivoControlando.ComponenteTeorico1.IdentidadeComponente)
        {
            // Switches to the controller's synchronization context before re-initializing, and
            // Configurado takes the result. A failed rebuild therefore marks the controller
            // unconfigured.
            await SynchronizationContext.SwitchTo();
            Configurado = await InicializarEletronica(cancellationToken).WithSync();
        }
    }

    /// <summary>
    /// A newly registered flow controller is only acted on while unconfigured, as a chance to
    /// complete a setup that failed before.
    /// </summary>
    private async Task EventoEletronica(ControladorFluxoIncrementalCadastrado notification, CancellationToken cancellationToken)
    {
        if (Configurado) return;
        // Initialization runs without returning to the context; the switch happens only to set
        // Configurado when it succeeded.
        bool config = await InicializarEletronica(cancellationToken).NoSync();
        if (config)
        {
            await SynchronizationContext.SwitchTo();
            Configurado = true;
        }
    }

    /// <summary>
    /// Opens the main valve when the controller is on, not stopped and has at least one section on;
    /// otherwise it closes the valve. It returns that desired state, or true/false early when the
    /// valve already matches and nothing is sent.
    /// </summary>
    private Task<bool> AtualizarValvulaGeral()
    {
        bool statusCont = StatusControladorEditavel.Status;
        if (statusCont)
        {
            statusCont = !StatusControladorEditavel.Parado;
            statusCont = statusCont && !StatusControladorEditavel.Secoes.All(x => !x.Status);
        }
        if (statusCont)
        {
            // InverterValvulaP1 (null counts as false) flips which Horario value means open.
            // Example: not inverted and wanted open, a current Horario of true already differs
            // from false, so no command is sent.
            if (geral!.Comando.Horario != Parametros.InverterValvulaP1.GetValueOrDefault()) return Task.FromResult(true);
        }
        else
        {
            if (geral!.Comando.Horario == Parametros.InverterValvulaP1.GetValueOrDefault()) return Task.FromResult(false);
        }
        // The command is built from the inverted flag, so the next comparison against Horario sees
        // the valve in its new state.
        if (statusCont)
            geral.Comando = Parametros.InverterValvulaP1.GetValueOrDefault() ? new(100, false, true) : new(100, true, false);
        else
            geral.Comando = Parametros.InverterValvulaP1.GetValueOrDefault() ? new(100, true, false) : new(100, false, true);
        // The send is not awaited, so the returned value reflects the requested state, not the
        // bridge's reply.
        Bus.Send(new AlterarComandoSaidaPonteH(DispositivoControlando.Identidade.IdentidadeDispositivo, DispositivoControlando.ComponenteTeorico2.IdentidadeComponente, geral.Comando));

        return Task.FromResult(statusCont);
    }

    /// <summary>
    /// Drives each section output to that section's status, by position, using whichever output
    /// array InicializarEletronica kept. It skips outputs already in the wanted state, and returns
    /// false if any send came back other than Ok, while still processing the remaining sections.
    /// </summary>
    private async Task<bool> AtualizarValvulasSecao()
    {
        bool ret = true;
        for (int i = 0; i < StatusControladorEditavel.Secoes.Count; i++)
        {
            if (pontesH != null)
            {
                if (StatusControladorEditavel.Secoes[i].Status)
                {
                    // For H-bridges a section that is on wants Horario true and a section that is
                    // off wants false; a match means no command is needed.
                    if (pontesH[i].Comando.Horario) continue;
                }
                else
                {
                    if (!pontesH[i].Comando.Horario) continue;
                }
                if (StatusControladorEditavel.Secoes[i].Status)
                    pontesH[i].Comando = new(100, true, false);
                else
                    pontesH[i].Comando = new(100, false, true);
                // Each send is awaited in turn, so sections are switched one after another rather
                // than in parallel.
                AvisosSaidaPonteH aviso = await Bus.Send(new AlterarComandoSaidaPonteH(DispositivoControlando.Identidade.IdentidadeDispositivo, pontesH[i].Identidade, pontesH[i].Comando)).WithSync();
                ret = ret && (aviso == AvisosSaidaPonteH.Ok);
            }
            else
            {
                if (transistores != null)
                {
                    if (StatusControladorEditavel.Secoes[i].Status)
                    {
                        // Transistor power is compared within 0.001 rather than exactly: 100
                        // counts as on, 0 as off.
                        if (Math.Abs(transistores[i].Comando.Potencia - 100) < 0.001f) continue;
                    }
                    else
                    {
                        if (Math.Abs(transistores[i].Comando.Potencia - 0) < 0.001f) continue;
                    }
                    if (StatusControladorEditavel.Secoes[i].Status)
                        transistores[i].Comando = new(100);
                    else
                        transistores[i].Comando = new(0);
                    AvisosSaidaTransistor aviso = await Bus.Send(new AlterarComandoSaidaTransistor(DispositivoControlando.Identidade.IdentidadeDispositivo, transistores[i].Identidade, transistores[i].Comando)).WithSync();
                    ret = ret && (aviso == AvisosSaidaTransistor.Ok);
                }
            }
        }
        // Stays true when every output already matched and nothing was sent.
        return ret;
    }
}
