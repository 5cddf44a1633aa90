/*
 * Builds one new liquid spraying controller model per call from the controller type, handing each
 * the bus and synchronization context the factory was constructed with. Incremental and positional
 * types of one to three products each map to their own class, LiquidoIsobus to the model that
 * drives only the position sensor, and any other value throws ArgumentOutOfRangeException before
 * anything is built.
 */
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>Creates the liquid controller model of a controller type.</summary>
public class FabricaControladorLiquido
{
    private readonly Bus bus;
    private readonly SynchronizationContext synchronizationContext;

    /// <summary>
    /// Both values are kept as given and passed to every model Criar builds, so all models of one
    /// factory share a single bus and synchronization context.
    /// </summary>
    public FabricaControladorLiquido(Bus bus, SynchronizationContext synchronizationContext)
    {
        this.bus = bus;
        this.synchronizationContext = synchronizationContext;
    }

    /// <summary>A new model of the type; a type with no liquid controller throws ArgumentOutOfRangeException.</summary>
    public ModeloControladorPulverizacao Criar(IdentidadeTipoControladorPulverizacao tipo) => tipo switch
    {
        IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental => new ControladorLiquidoProduto1Incremental(bus, synchronizationContext),
        IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental => new ControladorLiquidoProduto2Incremental(bus, synchronizationContext),
        IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental => new ControladorLiquidoProduto3Incremental(bus, synchronizationContext),
        IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional => new ControladorLiquidoProduto1Posicional(bus, synchronizationContext),
        IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional => new ControladorLiquidoProduto2Posicional(bus, synchronizationContext),
        IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional => new ControladorLiquidoProduto3Posicional(bus, synchronizationContext),
        IdentidadeTipoControladorPulverizacao.LiquidoIsobus => new ControladorLiquidoIsobus(bus, synchronizationContext),
        _ => throw new ArgumentOutOfRangeException(nameof(tipo), tipo, "Não há controlador líquido para este tipo."),
    };
}
