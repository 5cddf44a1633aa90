using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// The main flow controllers of a liquid controller's products, one per product (by index 0 to 2),
/// of one kind: incremental or positional. <see cref="ControladorLiquido"/> asks them what it asks
/// of any flow controller; each kind answers with its own requests and events.
/// </summary>
internal abstract class FluxoProdutos
{
    /// <summary>The slot's flow controller exists on the electronics.</summary>
    public abstract Task<bool> Checar(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken);

    /// <summary>
    /// Assigns the microcontroller's flow controllers of this kind to the slots, by descending
    /// identity; false when there are fewer controllers than slots.
    /// </summary>
    public abstract Task<bool> ConfigurarTeorico(Bus bus, IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador microcontrolador, IReadOnlyList<ComponenteTeorico> componentes, CancellationToken cancellationToken);

    /// <summary>
    /// Reads the slot's stored settings and its flow controller, which is kept for the product (null
    /// when it is not found), and writes the settings to it; false when either is missing or the
    /// writing fails.
    /// </summary>
    public abstract Task<bool> Inicializar(Bus bus, IdentidadeDispositivo solicitante, int indice, ComponenteTeorico componente, CancellationToken cancellationToken);

    /// <summary>The product's flow controller was obtained (by this or an earlier start).</summary>
    public abstract bool Possui(int indice);

    /// <summary>The largest flow the product's flow controller holds.</summary>
    public abstract float LpmSetPointMax(int indice);

    /// <summary>Commands the product's flow controller to hold the flow, or to stop when it is null.</summary>
    public abstract Task Comandar(Bus bus, IdentidadeDispositivo dispositivo, int indice, float? litrosPorMinuto, CancellationToken cancellationToken);

    /// <summary>Subscribes the model to the events of this kind of flow controller.</summary>
    public abstract IEnumerable<IDisposable> Registrar(Bus bus, ControladorLiquido modelo);
}

/// <summary>What the kinds share: the flow controllers kept per product and the order of the calls.</summary>
internal abstract class FluxoProdutos<TControlador, TTeorico, TAviso> : FluxoProdutos
    where TControlador : class
    where TTeorico : class
{
    private readonly TControlador?[] controladores = new TControlador?[3];

    public override async Task<bool> Checar(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken)
        => await Obter(bus, solicitante, componente, cancellationToken).NoSync() != null;

    public override async Task<bool> ConfigurarTeorico(Bus bus, IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador microcontrolador, IReadOnlyList<ComponenteTeorico> componentes, CancellationToken cancellationToken)
    {
        Result<TControlador[], TAviso> consulta = await bus.Send(ObterTodos(solicitante, microcontrolador), cancellationToken).NoSync();
        if (!consulta.TryGetValue(out TControlador[]? todos, out _) || todos.Length < componentes.Count) return false;
        IdentidadeComponente[] identidades = todos.Select(Identidade).OrderByDescending(x => x.Valor).ToArray();
        for (int i = 0; i < componentes.Count; i++)
            componentes[i].IdentidadeComponente = identidades[i];
        return true;
    }

    public override async Task<bool> Inicializar(Bus bus, IdentidadeDispositivo solicitante, int indice, ComponenteTeorico componente, CancellationToken cancellationToken)
    {
        TTeorico? teorico = await ObterTeorico(bus, solicitante, componente, cancellationToken).NoSync();
        TControlador? controlador = controladores[indice] = await Obter(bus, solicitante, componente, cancellationToken).NoSync();
        if (teorico == null || controlador == null) return false;
        return await Configurar(bus, solicitante, teorico, controlador, cancellationToken).NoSync();
    }

    public override bool Possui(int indice) => controladores[indice] != null;

    public override float LpmSetPointMax(int indice) => LpmSetPointMax(controladores[indice]!);

    public override Task Comandar(Bus bus, IdentidadeDispositivo dispositivo, int indice, float? litrosPorMinuto, CancellationToken cancellationToken)
        => Comandar(bus, dispositivo, controladores[indice]!, litrosPorMinuto, cancellationToken);

    /// <summary>The kept flow controller with this identity, when the model follows it now.</summary>
    protected TControlador? Acompanhado(ControladorLiquido modelo, IdentidadeComponente identidade)
        => modelo.Acompanha(identidade) ? controladores.FirstOrDefault(c => c != null && Identidade(c) == identidade) : null;

    protected abstract Task<TControlador?> Obter(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken);

    protected abstract Task<TTeorico?> ObterTeorico(Bus bus, IdentidadeDispositivo solicitante, ComponenteTeorico componente, CancellationToken cancellationToken);

    /// <summary>The request for every flow controller of this kind the microcontroller has.</summary>
    protected abstract IRequest<Result<TControlador[], TAviso>> ObterTodos(IdentidadeDispositivo solicitante, IdentidadeMicrocontrolador microcontrolador);

    protected abstract Task<bool> Configurar(Bus bus, IdentidadeDispositivo solicitante, TTeorico teorico, TControlador controlador, CancellationToken cancellationToken);

    protected abstract IdentidadeComponente Identidade(TControlador controlador);

    protected abstract float LpmSetPointMax(TControlador controlador);

    /// <summary>Keeps the command on the controller and sends it; a null flow is the stop command.</summary>
    protected abstract Task Comandar(Bus bus, IdentidadeDispositivo dispositivo, TControlador controlador, float? litrosPorMinuto, CancellationToken cancellationToken);
}
