/*
 * Builds an immutable dependency container by handing the ImmutableContainerBuilder base
 * constructor a fixed sequence of registrations. Each entry uses CreateTransient, covering the
 * liquid controllers and their factory, then the presentation models for configuration,
 * calibration test, simulation and tank refilling.
 */
using Solribex.Framework.Infraestrutura.DependencyInversion;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.DependencyInversion;

public sealed class LiquidoControladorModeloApresentacaoContainerRegistration : ImmutableContainerBuilder
{
    public LiquidoControladorModeloApresentacaoContainerRegistration()
        : base(GetRegistrations()) { }

    /// <summary>
    /// An iterator, so the registrations are produced only as the base constructor enumerates them,
    /// in the order yielded here; a new presentation type joins the container by adding another
    /// yield line.
    /// </summary>
    private static IEnumerable<ContainerRegistration> GetRegistrations()
    {
        yield return CreateTransient<ControladorLiquidoProduto1Incremental>();
        yield return CreateTransient<ControladorLiquidoProduto1Posicional>();
        yield return CreateTransient<ControladorLiquidoProduto2Incremental>();
        yield return CreateTransient<ControladorLiquidoProduto2Posicional>();
        yield return CreateTransient<ControladorLiquidoProduto3Incremental>();
        yield return CreateTransient<ControladorLiquidoProduto3Posicional>();
        yield return CreateTransient<ControladorLiquidoIsobus>();
        // The factory sits next to the seven controllers (incremental and positional for products
        // 1 to 3, plus Isobus), so they resolve from the same container.
        yield return CreateTransient<FabricaControladorLiquido>();

        yield return CreateTransient<ModeloApresentacaoConfiguracaoControladorFluxo>();
        yield return CreateTransient<ModeloApresentacaoConfiguracaoControladorFluxoIncremental>();
        yield return CreateTransient<ModeloApresentacaoConfiguracaoDeFluxoDoOperador>();
        yield return CreateTransient<ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado>();
        yield return CreateTransient<ModeloApresentacaoConfiguracaoDoTanque>();

        yield return CreateTransient<ModeloApresentacaoTesteCalibracaoIncremental>();
        yield return CreateTransient<ModeloApresentacaoTesteCalibracaoPosicional>();

        yield return CreateTransient<ModeloApresentacaoSimulacaoIncremental>();
        yield return CreateTransient<ModeloApresentacaoSimulacaoPosicional>();

        yield return CreateTransient<ModeloApresentacaoAbastecerTanque>();
    }
}
