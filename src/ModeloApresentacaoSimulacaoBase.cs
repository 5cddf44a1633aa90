/*
 * Base view model for a spraying simulation screen. The constructor wires its commands. On run
 * start it loads sections, products and subclass-specific data from the given controller model,
 * selects the first product and seeds the edit fields. Going back closes the valves, and finishing
 * stops power and disposes the sections and the flow-controller subscription. Flow readings that
 * subclasses receive arrive through RetornoEventoFluxoPrincipal and are posted to the
 * synchronization context.
 */
using System.Collections.ObjectModel;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposAplicacao;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.Sensores.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoSimulacaoBase : ModeloApresentacaoBase<ModeloControladorPulverizacao>, IDisposable
{
    /// <summary>
    /// Power percentage sent while a power button is held; the button decides the sign.
    /// </summary>
    private const int PotenciaInicial = 80;
    /// <summary>
    /// Holds the flow event subscription and every section view model until OnRunFinishing.
    /// </summary>
    private readonly DisposableContainer disposables = new DisposableContainer();
    /// <summary>
    /// Maps a section valve identity to its section so a failed command can flag it; filled during
    /// product loading.
    /// </summary>
    private readonly Dictionary<IdentidadeComponente, SimulacaoStatusSecao> valvulaPorSecao = [];
    /// <summary>
    /// Maps a general valve identity to its product for the same failure handling.
    /// </summary>
    private readonly Dictionary<IdentidadeComponente, SimulacaoProduto> valvulaGeralPorProduto = [];

    private bool status;
    private double largura;
    private bool manual;
    private bool habilitaBotaoManual;
    private bool incrementarPotenciaPressionado;
    private bool decrementarPotenciaPressionado;
    private bool habilitaDecrementoPotencia;
    private bool habilitaIncrementoPotencia;
    /// <summary>
    /// Speed and entry buttons start enabled; the speed flags are recomputed on the first speed
    /// change.
    /// </summary>
    private bool habilitaDecrementoVelocidade = true;
    private bool habilitaIncrementoVelocidade = true;
    private float velocidadeSimulada;
    private float? novaVelocidadeSimulada;
    private float? novaDoseTeorica;
    private float? novaVazaoMaxima;
    private float? novaVazaoMinima;
    private bool habilitaDefinirValor = true;
    private bool habilitaDefinirVazaoMaxima = true;
    private bool habilitaDefinirVazaoMinima = true;
    private bool visivelSalvarVazaoMinima = true;
    private bool salvouVazaoMinima = true;
    private SimulacaoProduto produto1;
    private SimulacaoProduto produto2;
    private SimulacaoProduto produto3;
    private SimulacaoProduto produtoSelecionado;
    private bool habilitaTrocaProduto = true;
    private ReadOnlyObservableCollection<StatusSecaoControlador> secoes =
        new (new ObservableCollection<StatusSecaoControlador>());
    private ReadOnlyObservableCollection<SimulacaoProduto>? produtos = new (new ObservableCollection<SimulacaoProduto>());
    private ModeloControladorPulverizacao modeloControlador;

    protected ModeloApresentacaoSimulacaoBase(
        Bus bus,
        MessageDialog messageDialog,
        SynchronizationContext synchronizationContext,
        NavigationController navigationController)
        : base(bus, messageDialog, synchronizationContext, navigationController)
    {
        ComandoIncrementarVelocidade = new SynchronizedCommand(
            () => VelocidadeSimulada += 0.5f,
            SynchronizationBehavior.Blocking,
            true);

        ComandoDecrementarVelocidade = new SynchronizedCommand(
            () => VelocidadeSimulada -= 0.5f,
            SynchronizationBehavior.Blocking,
            true);

        ComandoAlterarStatusTodasSecoes =
            new SynchronizedCommand(FuncaoAlterarStatusTodasSecoes, SynchronizationBehavior.Blocking, true);

        ComandoAlterarStatusSecao =
            new SynchronizedCommand(FuncaoAlterarStatusSecao, SynchronizationBehavior.Blocking, true);

        ComandoAlterarDose =
            new SynchronizedCommand(FuncaoAlterarDose, SynchronizationBehavior.Blocking, true);

        ComandoAlterarVazaoMinima =
            new SynchronizedCommand(FuncaoAlterarVazaoMinima, SynchronizationBehavior.Blocking, true);
        ComandoSalvarVazaoMinima =
            new SynchronizedCommand(FuncaoSalvarVazaoMinima, SynchronizationBehavior.Blocking,
                                    true);

        ComandoAlterarVazaoMaxima =
            new SynchronizedCommand(FuncaoAlterarVazaoMaxima, SynchronizationBehavior.Blocking, true);

        // A product passes its own status and inversion setting. A section passes only its status,
        // so it is never inverted, and it is acted on only when it has a valve and belongs to the
        // selected product. Other objects do nothing.
        ComandoAlterarStatusValvula = new SynchronizedCommand(o =>
        {
            if (o is SimulacaoProduto produto)
            {
                FuncaoAlterarStatusValvula(produto.Status, produto.IdentidadeValvulaGeral, produto.InverterValvula).Forget();
            }
            else if (o is SimulacaoStatusSecao secao && secao.IdentidadeValvula is not null && secao.NumeroProduto == ProdutoSelecionado.NumeroProduto)
            {
                FuncaoAlterarStatusValvula(secao.Status, secao.IdentidadeValvula).Forget();
            }
        }, SynchronizationBehavior.NonBlocking, true);

        ComandoAlterarLpmFluxo = new SynchronizedCommand(o => FuncaoAtualizarFluxoEletronica((SimulacaoProduto)o), SynchronizationBehavior.NonBlocking, true);
    }

    /// <summary>
    /// The order matters. The model must be set before anything reads it, sections before products,
    /// and the product must be selected before the speed is assigned, because the speed handler
    /// uses ProdutoSelecionado. A missing saved speed defaults to 10 km/h.
    /// </summary>
    protected override async Task OnRunStarting(ModeloControladorPulverizacao input)
    {
        Solribex.Validation.Requires.NotNull(input, nameof(input));
        
        ModeloControlador = input;

        disposables.Add(RegistrarEventoControladorFluxo());

        CarregarSecoes();
        CarregarProdutos(ModeloControlador.Identidade);

        await CarregarDadosControladorEspecifico().WithSync();

        ProdutoSelecionado = Produtos[0];

        VelocidadeSimulada = ModeloControlador.Parametros.VelocidadeSimulada ?? 10.0f;
        
        NovaDoseTeorica = ProdutoSelecionado.DoseTeorica;
        NovaVazaoMaxima = ProdutoSelecionado.VazaoMaxima;
        NovaVazaoMinima = ProdutoSelecionado.VazaoMinima;
        
        // OnStatusChanged applies the same rule later whenever Status changes.
        if (SuportaPotencia is false)
        {
            HabilitaBotaoManual = false;
        }
    }

    /// <summary>
    /// When spraying, closes the selected product and all sections before returning to the base
    /// navigation.
    /// </summary>
    protected override Task TaskComandoVoltar()
    {
        if (Status is true)
        {
            FecharValvulas();
        }

        return base.TaskComandoVoltar();
    }

    /// <summary>
    /// If spraying, it zeroes the power and waits out the 400 ms delay, then disposes the
    /// subscription and the sections.
    /// </summary>
    protected override async Task OnRunFinishing()
    {
        if (Status is true)
        {
            await FuncaoPararEnvioPotencia().WithSync();
        }

        disposables.Dispose();
    }

    /// <summary>
    /// Subclass hook that runs after products are loaded and before the first product is selected.
    /// </summary>
    protected virtual Task CarregarDadosControladorEspecifico() => Task.CompletedTask;

    /// <summary>
    /// Matches the reading to a product by flow controller identity, and an unknown identity is
    /// ignored. The update is posted to the synchronization context rather than run on the caller's
    /// thread.
    /// </summary>
    protected void RetornoEventoFluxoPrincipal(IdentidadeComponente identidadeFluxoPrincipal, float litrosPorMinuto)
    {
        var produto = Produtos.FirstOrDefault(p => p.IdentidadeControladorFluxoPrincipal == identidadeFluxoPrincipal);

        if (produto is null)
        {
            return;
        }

        base.SynchronizationContext.Post(_ => produto.AtualizarDosagemAplicada(litrosPorMinuto), null);
    }

    /// <summary>
    /// Explicit IDisposable implementation that forwards to the base class Dispose.
    /// </summary>
    void IDisposable.Dispose() => base.Dispose();
}
