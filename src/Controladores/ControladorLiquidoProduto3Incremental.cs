using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// Three products, each with an incremental flow controller (device slots 1, 3 and 5), its main
/// valve (slots 2, 4 and 6) and a valve per section (section slots 0, 2 and 4 as H-bridges, or 1, 3
/// and 5 as transistors).
/// </summary>
public class ControladorLiquidoProduto3Incremental(Bus bus, SynchronizationContext synchronizationContext)
    : ControladorLiquido(bus, synchronizationContext, IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental, new FluxoProdutosIncremental(), 3);
