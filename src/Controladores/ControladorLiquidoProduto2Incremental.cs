using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// Two products, each with an incremental flow controller (device slots 1 and 3), its main valve
/// (slots 2 and 4) and a valve per section (section slots 0 and 2 as H-bridges, or 1 and 3 as
/// transistors).
/// </summary>
public class ControladorLiquidoProduto2Incremental(Bus bus, SynchronizationContext synchronizationContext)
    : ControladorLiquido(bus, synchronizationContext, IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental, new FluxoProdutosIncremental(), 2);
