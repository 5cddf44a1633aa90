/*
 * Tests the operator and advanced flow-settings screens against a bench (Bancada) built for one
 * sprayer controller type. Each test creates the bench and sometimes edits and saves the
 * controller's parameters first. It then runs a screen for the type, changes its fields and awaits
 * the save command. Afterwards it checks the controller's saved parameters and the flow-unit
 * constants read back over the bus. Failures are provoked by disposing the bench's simulated
 * electronics and registering request handlers that answer NaoEncontrado, after which the test
 * checks the dialogs and the save button.
 */
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Embarcado;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Telas;

public class OperadorTests
{
    /// <summary>
    /// Builds the operator screen from the bench's bus, dialog, context and navigation, plus a
    /// factory that takes the advanced screen from the bench. It awaits Run for the type, so every
    /// assert sees the state Run leaves behind.
    /// </summary>
    private static async Task<ModeloApresentacaoConfiguracaoDeFluxoDoOperador> Operador(Bancada b, IdentidadeTipoControladorPulverizacao tipo)
    {
        var tela = new ModeloApresentacaoConfiguracaoDeFluxoDoOperador(b.Bus, b.Dialogo, b.Contexto, b.Navegacao,
            new Factory<PresenterBase<ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado, IdentidadeTipoControladorPulverizacao, Void>>(
                () => new(b.Tela<ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado>())));
        await tela.Run(tipo);
        return tela;
    }

    /// <summary>
    /// Runs the advanced screen on its own, taken from the bench in the same way the factory in
    /// Operador takes it.
    /// </summary>
    private static async Task<ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado> Avancado(Bancada b, IdentidadeTipoControladorPulverizacao tipo)
    {
        var tela = b.Tela<ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado>();
        await tela.Run(tipo);
        return tela;
    }

    /// <summary>
    /// Asks the bus for the incremental theoretical flow controller of one component of the
    /// controlled device and returns its FlowmeterK. This shows which product's flow unit received
    /// a saved constant.
    /// </summary>
    private static async Task<float> PulsosIncremental(Bancada b, ComponenteTeorico componente)
        => (await b.Bus.Send(new ObterControladorFluxoIncrementalTeorico(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo, componente.Identidade)))
            .GetValue().Configuracao.FlowmeterK;

    /// <summary>
    /// Does the same read for positional controllers, whose configuration holds the constant as
    /// PulsosPorLitro.
    /// </summary>
    private static async Task<float> PulsosPosicional(Bancada b, ComponenteTeorico componente)
        => (await b.Bus.Send(new ObterControladorFluxoTeorico(b.Controlador.DispositivoControlando.Identidade.IdentidadeDispositivo, componente.Identidade)))
            .GetValue().Configuracao.PulsosPorLitro;

    [Fact]
    public async Task OperatorSettingsShowAndSaveTheSelectedProductsParametersAndItsUnitsFlowmeterConstant()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental;
        using var b = await Bancada.Criar(tipo);
        // Product 1 gets a name and values that differ from product 2's, so the test can tell
        // which product the screen shows. Product 2 keeps no name and is listed as
        // StringsLiquido.Produto2.
        var p = b.Controlador.ParametrosEditaveis;
        (p.NomeProdutoP1, p.VelocidadeSimulada) = ("Herbicida", 8f);
        (p.TempoAberturaValvulaP1, p.VazaoMinimoP1, p.QuantidadeDeBicosP1) = (1.5f, 3f, 20f);
        (p.TempoAberturaValvulaP2, p.VazaoMinimoP2, p.QuantidadeDeBicosP2) = (2f, 4f, 30f);
        // Saving before the screen runs makes these the stored values the screen loads.
        await b.Controlador.SalvarConfiguracao();
        var tela = await Operador(b, tipo);
        int popups = 0;
        // Counting runs of the success-popup command shows how many successful saves the screen
        // reported.
        tela.ShowPopupSalvoComSucesso = new SynchronizedCommand(() => popups++);

        Assert.Equal(["Herbicida", StringsLiquido.Produto2], tela.ListaDeProdutos);
        // Only parameters were edited, so the constant is still the simulated electronics' factory
        // value. The other fields come from product 1's parameters and the shared simulated speed.
        Assert.Equal((MicrocontroladorSimulado.PulsosPorLitroFabrica, 1.5f, 3f, 20f, 8f),
            (tela.ConstanteFluxometro, tela.AcionamentoValvula, tela.VazaoMinima, tela.InfoQtdBicos, tela.VelocidadeTeorica));
        Assert.False(tela.IsSalvarEnabled);

        // Switching product reloads the fields from product 2. Saving stays disabled because a
        // switch alone is not an edit.
        tela.ProdutoSelecionado = StringsLiquido.Produto2;
        Assert.Equal((2f, 4f, 30f), (tela.AcionamentoValvula, tela.VazaoMinima, tela.InfoQtdBicos));
        Assert.False(tela.IsSalvarEnabled);
        (tela.ConstanteFluxometro, tela.AcionamentoValvula, tela.VazaoMinima, tela.VelocidadeTeorica) = (450f, 2.5f, 5f, 12f);
        // Any edited field enables saving.
        Assert.True(tela.IsSalvarEnabled);
        await ((SynchronizedCommand)tela.ComandoSalvar).ExecuteAsync(null);

        // Speed is shared by all products. Valve time and minimum flow go to P2 only, while P1
        // keeps what was saved before.
        var salvos = b.Controlador.Parametros;
        Assert.Equal((12f, 2.5f, 5f), (salvos.VelocidadeSimulada, salvos.TempoAberturaValvulaP2, salvos.VazaoMinimoP2));
        Assert.Equal((1.5f, 3f), (salvos.TempoAberturaValvulaP1, salvos.VazaoMinimoP1));
        var dispositivo = b.Controlador.DispositivoControlando;
        // Product 2's flow unit is ComponenteTeorico3 and takes the new constant. Product 1's
        // unit, ComponenteTeorico1, keeps the factory value.
        Assert.Equal(450f, await PulsosIncremental(b, dispositivo.ComponenteTeorico3));
        Assert.Equal(MicrocontroladorSimulado.PulsosPorLitroFabrica, await PulsosIncremental(b, dispositivo.ComponenteTeorico1));
        // A successful save shows one popup, disables saving again and opens no dialog.
        Assert.Equal(1, popups);
        Assert.False(tela.IsSalvarEnabled);
        Assert.Empty(b.Dialogo.Shown);
    }

    [Fact]
    public async Task OperatorSettingsOfAPositionalControllerSaveThePulsesPerLitreOfItsUnit()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto3Posicional;
        using var b = await Bancada.Criar(tipo);
        var tela = await Operador(b, tipo);
        // A three-product positional controller lists three products.
        Assert.Equal(3, tela.ListaDeProdutos.Count);

        tela.ProdutoSelecionado = tela.ListaDeProdutos[2];
        (tela.ConstanteFluxometro, tela.VazaoMinima) = (320f, 2f);
        await ((SynchronizedCommand)tela.ComandoSalvar).ExecuteAsync(null);

        // Product 3's minimum flow goes to VazaoMinimoP3 and its constant to ComponenteTeorico5.
        // Product 2's unit, ComponenteTeorico3, keeps the factory value.
        Assert.Equal(2f, b.Controlador.Parametros.VazaoMinimoP3);
        Assert.Equal(320f, await PulsosPosicional(b, b.Controlador.DispositivoControlando.ComponenteTeorico5));
        Assert.Equal(MicrocontroladorSimulado.PulsosPorLitroFabrica, await PulsosPosicional(b, b.Controlador.DispositivoControlando.ComponenteTeorico3));
    }

    [Fact]
    public async Task OperatorSaveRefusedByTheFlowUnitShowsTheErrorAndKeepsSavingEnabled()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental;
        using var b = await Bancada.Criar(tipo);
        var tela = await Operador(b, tipo);
        int popups = 0;
        tela.ShowPopupSalvoComSucesso = new SynchronizedCommand(() => popups++);
        (tela.ConstanteFluxometro, tela.VazaoMinima, tela.VelocidadeTeorica) = (450f, 3f, 10f);
        // Valid edits enable saving before the failure is set up.
        Assert.True(tela.IsSalvarEnabled);

        // The electronics go away and the unit refuses its stored settings.
        b.Micro.Dispose();
        // Every configure request for the incremental flow unit is now answered NaoEncontrado, so
        // the save fails at the flow unit.
        using var recusa = b.Bus.RegisterRequestHandler<ConfigurarControladorFluxoIncrementalTeorico, AvisosControladorFluxoIncrementalTeorico>(
            _ => AvisosControladorFluxoIncrementalTeorico.NaoEncontrado);
        await ((SynchronizedCommand)tela.ComandoSalvar).ExecuteAsync(null);

        // The refusal appears as exactly one ErroSalvar error dialog. Saving stays enabled for a
        // retry, and no success popup is counted.
        var erro = Assert.Single(b.Dialogo.Shown);
        Assert.Equal((StringsLiquido.ErroSalvar, EventLevel.Error), (erro.Message, erro.Level));
        Assert.True(tela.IsSalvarEnabled);
        Assert.Equal(0, popups);
    }

    [Fact]
    public async Task OperatorSettingsOpenWhenTheUnitsStoredSettingsCannotBeReadAndOfferNoSaveWithoutThem()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental;
        using var b = await Bancada.Criar(tipo);
        // With the electronics gone and every read of the flow unit answered NaoEncontrado, the
        // screen must still run.
        b.Micro.Dispose();
        using var semRegistro = b.Bus.RegisterRequestHandler<ObterControladorFluxoIncrementalTeorico, Result<ControladorFluxoIncrementalTeorico, AvisosControladorFluxoIncrementalTeorico>>(
            _ => AvisosControladorFluxoIncrementalTeorico.NaoEncontrado);
        var tela = await Operador(b, tipo);

        // At least one dialog is shown, and each of them carries ErroObtendoConfiguracao.
        Assert.NotEmpty(b.Dialogo.Shown);
        Assert.All(b.Dialogo.Shown, m => Assert.Equal(StringsLiquido.ErroObtendoConfiguracao, m.Message));
        // No constant was read, so the field stays at 0.
        Assert.Equal(0f, tela.ConstanteFluxometro);
        tela.ProdutoSelecionado = StringsLiquido.Produto2;
        (tela.ConstanteFluxometro, tela.AcionamentoValvula, tela.VazaoMinima, tela.VelocidadeTeorica) = (450f, 2f, 4f, 10f);
        // Even valid values leave saving disabled, because the unit's stored configuration was
        // never read.
        Assert.False(tela.IsSalvarEnabled);
    }

    [Fact]
    public async Task OperatorSettingsValidationAllowsZeroTimeAndSpeedButNotAnEmptyFieldOrAZeroConstantOrMinimumFlow()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental;
        using var b = await Bancada.Criar(tipo);
        // A nonzero minimum flow is saved first, so the fields the screen loads already pass
        // validation.
        b.Controlador.ParametrosEditaveis.VazaoMinimoP1 = 3f;
        await b.Controlador.SalvarConfiguracao();
        var tela = await Operador(b, tipo);
        (tela.AcionamentoValvula, tela.VelocidadeTeorica) = (0f, 0f);
        Assert.True(tela.IsSalvarEnabled);

        // Applies one change, expects saving to turn off, then undoes it and expects saving back
        // on. This way each invalid case is checked alone, starting from a valid state.
        void Invalido(Action mudar, Action desfazer)
        {
            mudar();
            Assert.False(tela.IsSalvarEnabled);
            desfazer();
            Assert.True(tela.IsSalvarEnabled);
        }

        // Time and speed refuse null and negative values. The constant and the minimum flow also
        // refuse zero.
        Invalido(() => tela.AcionamentoValvula = null, () => tela.AcionamentoValvula = 0f);
        Invalido(() => tela.AcionamentoValvula = -1f, () => tela.AcionamentoValvula = 0f);
        Invalido(() => tela.VelocidadeTeorica = null, () => tela.VelocidadeTeorica = 0f);
        Invalido(() => tela.VelocidadeTeorica = -1f, () => tela.VelocidadeTeorica = 0f);
        Invalido(() => tela.ConstanteFluxometro = 0f, () => tela.ConstanteFluxometro = 100f);
        Invalido(() => tela.VazaoMinima = 0f, () => tela.VazaoMinima = 3f);
        Invalido(() => tela.VazaoMinima = null, () => tela.VazaoMinima = 3f);
    }

    [Fact]
    public async Task AdvancedSettingsShowAndSaveTheSelectedProductsCalibratedReturnAndInvertedValve()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto2Posicional;
        using var b = await Bancada.Criar(tipo);
        var p = b.Controlador.ParametrosEditaveis;
        (p.RetornoCalibradoP1, p.InverterValvulaP1) = (false, true);
        (p.RetornoCalibradoP2, p.InverterValvulaP2) = (true, false);
        await b.Controlador.SalvarConfiguracao();
        var tela = await Avancado(b, tipo);
        int popups = 0;
        tela.ShowPopupSalvoComSucesso = new SynchronizedCommand(() => popups++);

        Assert.Equal([StringsLiquido.Produto1, StringsLiquido.Produto2], tela.ListaDeProdutos);
        // Product 1 is selected first, and merely switching to product 2 does not enable saving.
        Assert.Equal((false, true), (tela.RetornoCalibrado, tela.InverterValvula));
        Assert.False(tela.IsSalvarEnabled);
        tela.ProdutoSelecionado = StringsLiquido.Produto2;
        Assert.Equal((true, false), (tela.RetornoCalibrado, tela.InverterValvula));
        Assert.False(tela.IsSalvarEnabled);

        // A single changed flag is enough to enable saving.
        tela.InverterValvula = true;
        Assert.True(tela.IsSalvarEnabled);
        await ((SynchronizedCommand)tela.ComandoSalvar).ExecuteAsync(null);

        // P2 gets the new flag while P1 keeps its saved pair.
        var salvos = b.Controlador.Parametros;
        Assert.Equal((true, true), (salvos.RetornoCalibradoP2, salvos.InverterValvulaP2));
        Assert.Equal((false, true), (salvos.RetornoCalibradoP1, salvos.InverterValvulaP1));
        Assert.Equal(1, popups);
        Assert.False(tela.IsSalvarEnabled);
    }

    [Fact]
    public async Task AdvancedSettingsSaveWithoutAProductFailsAndKeepsSavingEnabled()
    {
        var tipo = IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental;
        using var b = await Bancada.Criar(tipo);
        var tela = await Avancado(b, tipo);
        int popups = 0;
        tela.ShowPopupSalvoComSucesso = new SynchronizedCommand(() => popups++);

        // With the selection cleared, the save fails with one ErroSalvar error dialog, saving
        // stays enabled and no popup runs.
        tela.ProdutoSelecionado = null;
        await ((SynchronizedCommand)tela.ComandoSalvar).ExecuteAsync(null);

        var erro = Assert.Single(b.Dialogo.Shown);
        Assert.Equal((StringsLiquido.ErroSalvar, EventLevel.Error), (erro.Message, erro.Level));
        Assert.True(tela.IsSalvarEnabled);
        Assert.Equal(0, popups);
    }

    [Fact]
    public async Task FlowSettingsScreensRefuseToRunWithoutARunningControllerOfTheirType()
    {
        // The bench runs a one-product incremental controller. Asking either screen for the
        // two-product type finds no running controller of that type, so Run throws
        // ArgumentNullException.
        using var b = await Bancada.Criar(IdentidadeTipoControladorPulverizacao.LiquidoProduto1Incremental);
        var outro = IdentidadeTipoControladorPulverizacao.LiquidoProduto2Incremental;

        await Assert.ThrowsAsync<ArgumentNullException>(() => Operador(b, outro));
        await Assert.ThrowsAsync<ArgumentNullException>(() => Avancado(b, outro));
    }
}
