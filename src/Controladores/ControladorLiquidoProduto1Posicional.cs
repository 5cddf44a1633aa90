using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// One product with a positional flow controller (device slot 1), its main valve (slot 2) and a
/// valve per section (section slot 0 as H-bridge or 1 as transistor).
/// </summary>
public class ControladorLiquidoProduto1Posicional(Bus bus, SynchronizationContext synchronizationContext)
    : ControladorLiquido(bus, synchronizationContext, IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional, new FluxoProdutosPosicional(), 1);
