/*
 * Adapts the generic flow-controller logic to positional flow controllers. Reading, configuring
 * and fetching go to ServicoComponenteControladorFluxo, and the list request is only built here.
 * Registrar forwards each status event's litres per minute and interval to the liquid controller
 * model. Comandar stores the command on the controller before it sends it.
 */
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioEmbarcado.Componentes;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Eventos;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>Positional flow controllers: they take a flow or stop, and report the flow they read.</summary>
internal sealed class FluxoProdutosPosicional : FluxoProdutos<ControladorFluxo, ControladorFluxoTeorico, AvisosControladorFluxo>
{
    /// <summary>
    /// Because this is an iterator, the event handler is registered only when the sequence is
    /// enumerated. Each yielded subscription stays active until the caller disposes it.
    /// </summary>
    public override IEnumerable<IDisposable> Registrar(Bus bus, ControladorLiquido modelo)
    {
        // Each status change reaches modelo.FluxoLido with the component identity, so the model
        // can match the reading to its controller.
        yield return bus.RegisterEventHandler<StatusControladorFluxoAlterado>((notification, cancellationToken) =>
            modelo.FluxoLido(notification.IdentidadeComponente, notification.StatusControladorFluxo.LitrosPorMinuto, notification.Intervalo, cancellationToken));
    }

    protected override Task<ControladorFluxo?> Obter(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken)
        => ServicoComponenteControladorFluxo.Obter(bus, solicitante, componente, cancellationToken);

    protected override Task<ControladorFluxoTeorico?> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken)
        => ServicoComponenteControladorFluxo.ObterTeorico(bus, solicitante, componente, cancellationToken);

    /// <summary>
    /// The request is only built here and goes nowhere until it is sent on a Bus.
    /// </summary>
    protected override IRequest<Result<ControladorFluxo[], AvisosControladorFluxo>> ObterTodos(IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador microcontrolador)
        => new ObterTodosControladoresFluxo(solicitante, microcontrolador);

    protected override Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, ControladorFluxoTeorico teorico, ControladorFluxo controlador, CancellationToken cancellationToken)
        => ServicoComponenteControladorFluxo.Configurar(bus, solicitante, teorico, controlador, cancellationToken);

    protected override IdentidadeComponente Identidade(ControladorFluxo controlador) => controlador.Identidade;

    protected override float LpmSetPointMax(ControladorFluxo controlador) => controlador.Configuracao.LpmSetPointMax;

    protected override Task Comandar(Bus bus, IdentidadeDispositivo dispositivo, ControladorFluxo controlador, float? litrosPorMinuto, CancellationToken cancellationToken)
    {
        // A null flow gives the empty command, which stops the controller, while any value, even
        // 0, becomes a flow command. The command is stored first, so the controller keeps it even
        // if the send below fails.
        controlador.Comando = litrosPorMinuto is float lpm ? new ComandoControladorFluxo(lpm) : new ComandoControladorFluxo();
        // The same command object is sent, addressed by the controller's identity and the
        // commanding device.
        return bus.Send(new AlterarComandoControladorFluxo(dispositivo, controlador.Identidade, controlador.Comando), cancellationToken);
    }
}
