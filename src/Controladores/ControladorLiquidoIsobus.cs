using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

/// <summary>
/// The ISOBUS liquid controller: the implement's own electronics meter the product, so this model
/// drives no flow controller or valve of the microcontroller. It checks, configures and starts the
/// position sensor; the controller model does the rest.
/// </summary>
public class ControladorLiquidoIsobus(Bus bus, SynchronizationContext synchronizationContext)
    : ControladorLiquido(bus, synchronizationContext, IdentidadeTipoControladorPulverizacao.LiquidoIsobus);
