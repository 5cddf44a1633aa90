/*
 * Fits incremental flow controllers into the shared FluxoProdutos sequence: lookups, settings
 * writes and the fetch-all request go through ServicoComponenteControladorFluxoIncremental and the
 * bus, while the base class keeps the controller obtained for each product index. Registrar
 * subscribes the model to five bus events; command and settings changes update only a kept
 * controller the model follows now, and plug, unplug and flow readings are handed to the model's
 * own handlers.
 */
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioEmbarcado.Componentes;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// Incremental flow controllers: besides the flow readings, the model keeps the command and the
/// settings they report, and reacts when one is plugged in or out.
/// </summary>
internal sealed class FluxoProdutosIncremental : FluxoProdutos<ControladorFluxoIncremental, ControladorFluxoIncrementalTeorico, AvisosControladorFluxoIncremental>
{
    /// <summary>
    /// As an iterator, each handler is registered only when enumeration reaches its yield;
    /// ControladorInicializado enumerates the whole sequence and disposes the registrations with
    /// its container.
    /// </summary>
    public override IEnumerable<IDisposable> Registrar(Bus bus, ControladorLiquido modelo)
    {
        yield return bus.RegisterEventHandler<ComandoControladorFluxoIncrementalAlterado>((notification, _) =>
        {
            // When the identity is not a followed controller (model paused, controller never
            // obtained or unknown identity) the reported command is dropped; otherwise the kept
            // controller mirrors it.
            Acompanhado(modelo, notification.IdentidadeComponente)?.Comando = notification.ComandoControladorFluxoIncremental;
            return Task.CompletedTask;
        });
        yield return bus.RegisterEventHandler<ConfiguracaoControladorFluxoIncrementalAlterado>((notification, _) =>
        {
            // Keeping the reported settings current matters because LpmSetPointMax reads the
            // maximum from this configuration.
            Acompanhado(modelo, notification.IdentidadeComponente)?.Configuracao = notification.ConfiguracaoControladorFluxoIncremental;
            return Task.CompletedTask;
        });
        // The model restarts its electronics only when it is configured and the identity belongs
        // to one of its products.
        yield return bus.RegisterEventHandler<ControladorFluxoIncrementalDescadastrado>((notification, cancellationToken) => modelo.FluxoDescadastrado(notification.IdentidadeComponente, cancellationToken));
        // The identity is not checked here: any incremental flow controller plugged in makes an
        // unconfigured model retry its startup.
        yield return bus.RegisterEventHandler<ControladorFluxoIncrementalCadastrado>((_, cancellationToken) => modelo.FluxoCadastrado(cancellationToken));
        // FluxoLido ignores readings whose identity the model does not follow.
        yield return bus.RegisterEventHandler<StatusControladorFluxoIncrementalAlterado>((notification, cancellationToken) =>
            modelo.FluxoLido(notification.IdentidadeComponente, notification.StatusControladorFluxoIncremental.LitrosPorMinuto, notification.Intervalo, cancellationToken));
    }

    protected override Task<ControladorFluxoIncremental?> Obter(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken)
        => ServicoComponenteControladorFluxoIncremental.Obter(bus, solicitante, componente, cancellationToken);

    protected override Task<ControladorFluxoIncrementalTeorico?> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken)
        => ServicoComponenteControladorFluxoIncremental.ObterTeorico(bus, solicitante, componente, cancellationToken);

    protected override IRequest<Result<ControladorFluxoIncremental[], AvisosControladorFluxoIncremental>> ObterTodos(IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador microcontrolador)
        => new ObterTodosControladoresFluxoIncremental(solicitante, microcontrolador);

    /// <summary>
    /// The single settings and controller are wrapped in one-element arrays for the service's batch
    /// call.
    /// </summary>
    protected override Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, ControladorFluxoIncrementalTeorico teorico, ControladorFluxoIncremental controlador, CancellationToken cancellationToken)
        => ServicoComponenteControladorFluxoIncremental.Configurar(bus, solicitante, [teorico], [controlador], cancellationToken);

    protected override IdentidadeComponente Identidade(ControladorFluxoIncremental controlador) => controlador.Identidade;

    protected override float LpmSetPointMax(ControladorFluxoIncremental controlador) => controlador.Configuracao.LpmSetPointMax;

    protected override Task Comandar(Bus bus, IdentidadeDispositivo dispositivo, ControladorFluxoIncremental controlador, float? litrosPorMinuto, CancellationToken cancellationToken)
    {
        // A null flow becomes a default-constructed command, the stop command; 12.5f becomes a
        // command holding 12.5.
        controlador.Comando = litrosPorMinuto is float lpm ? new ComandoControladorFluxoIncremental(lpm) : new ComandoControladorFluxoIncremental();
        // The command is stored on the kept controller before sending, so it is current even while
        // the send is pending.
        return bus.Send(new AlterarComandoControladorFluxoIncremental(dispositivo, controlador.Identidade, controlador.Comando), cancellationToken);
    }
}
