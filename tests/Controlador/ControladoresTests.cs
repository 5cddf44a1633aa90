/*
 * Covers the factory-built liquid controllers, each on a bench from Bancada.Criar(tipo). That
 * bench has three flow controllers of each kind and H-bridges for three products on every section,
 * so every type can configure. The theory gives each product its own dose and checks that only the
 * products a type has get flow and use up tank. The facts check the ISOBUS type and the factory's
 * mapping from type to class.
 */
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Controladores;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;

public class ControladoresTests
{
    [Theory]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional, 1)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental, 2)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional, 2)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental, 3)]
    [InlineData(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional, 3)]
    public async Task EachProductSpraysItsDoseAndConsumesItsTank(IdentidadeTipoControladorPulverizacao tipo, int produtos)
    {
        using var b = await Bancada.Criar(tipo);
        var c = b.Controlador;
        Assert.Equal(tipo, c.Identidade);
        Assert.True(c.Configurado);
        // All three tanks are filled even for one-product types, so their levels are known and can
        // be checked.
        await c.AbastecerTanque(600f, 600f, 600f);
        b.Pulverizar(100f);
        // Pulverizar set 100 for P1 only; this sets 100, 50 and 200 for the three products.
        c.TrocarComando(100f, 50f, 200f);

        await b.Passos(3, 10);

        // Per 6 m section at 10 km/h: 100 L/ha is 10 L/min; one second of it is 1/6 L a section.
        float[] doses = [100f, 50f, 200f];
        float?[] niveis = [c.Indicadores.NivelTanqueP1, c.Indicadores.NivelTanqueP2, c.Indicadores.NivelTanqueP3];
        for (int p = 0; p < 3; p++)
        {
            // A 6 m section at 10 km/h covers 0.1 ha/min, so the section flow is the dose over 10:
            // 10, 5 and 20 L/min. Products past the type's count expect 0.
            float esperado = p < produtos ? doses[p] / 10f : 0f;
            foreach (var secao in c.SensoresSecaoEditavel)
                Assert.Equal(esperado, (p == 0 ? secao.VazaoLpmP1 : p == 1 ? secao.VazaoLpmP2 : secao.VazaoLpmP3).Value, 3);
            // Only one second of flow is counted over three steps, at three sections times the
            // section flow. P1 gives 600 − 10 × 3 / 60 = 599.5.
            Assert.Equal(600f - esperado * 3 / 60f, niveis[p].Value, 3);
        }

        await c.Finalizar();
    }

    [Fact]
    public async Task IsobusStartsOnThePositionSensor()
    {
        // The ISOBUS type must come out configured from Criar, and the step must complete without
        // throwing.
        using var b = await Bancada.Criar(IdentidadeTipoControladorPulverizacao.LiquidoIsobus);

        Assert.Equal(IdentidadeTipoControladorPulverizacao.LiquidoIsobus, b.Controlador.Identidade);
        Assert.True(b.Controlador.Configurado);
        await b.Passo(10);
    }

    [Fact]
    public void FactoryCreatesTheClassOfEachTypeAndRefusesTypesWithoutController()
    {
        var fabrica = new FabricaControladorLiquido(new Solribex.Framework.Aplicacao.Messaging.Bus(), new ContextoImediato());

        Assert.IsType<ControladorLiquidoProduto1Incremental>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental));
        Assert.IsType<ControladorLiquidoProduto1Posicional>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Posicional));
        Assert.IsType<ControladorLiquidoProduto2Incremental>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental));
        Assert.IsType<ControladorLiquidoProduto2Posicional>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional));
        Assert.IsType<ControladorLiquidoProduto3Incremental>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Incremental));
        Assert.IsType<ControladorLiquidoProduto3Posicional>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional));
        Assert.IsType<ControladorLiquidoIsobus>(fabrica.Criar(IdentidadeTipoControladorPulverizacao.LiquidoIsobus));
        // TriploGigante is a type without a liquid controller, and the factory rejects it with
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => fabrica.Criar(IdentidadeTipoControladorPulverizacao.TriploGigante));
    }
}
