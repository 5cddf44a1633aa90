/*
 * View model for the operator's flow setup screen of a spray controller that has one to three
 * products. When it starts, it receives the controller type and builds the product list. It fills
 * read-only fields from the controller model and loads one flow-unit configuration per product
 * over the bus, either incremental or positional depending on the type. Selecting a product copies
 * that product's stored values into the editable properties, and every edit runs validation to
 * enable Save. Saving writes the edits into the controller model's editable parameters and
 * persists them, then sends the flowmeter constant to the unit of the selected product.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Solribex.Dominio.Mensagens.ModuloCapacidade.Dados;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Mapa.Mensagens.ModuloApresentacao.ModuloExibicaoDoFluxo;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Solribex.Validation;
using static Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.StringsLiquido;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

/// <summary>
/// Relies on ModeloControlador, Bus and MessageDialog from the base class; ModeloControlador must
/// be non-null once the base OnRunStarting has run, or start fails at the Requires check.
/// </summary>
public class ModeloApresentacaoConfiguracaoDeFluxoDoOperador : ModeloApresentacaoControladorLiquidoIdentidade
{
    #region Attributes

    /// <summary>
    /// Set in OnRunStarting before anything else runs; it decides both the product count and
    /// whether the screen works in incremental or positional mode.
    /// </summary>
    private IdentidadeTipoControladorPulverizacao identidadeTipoControladorPulverizacao = default!;

    public ObservableCollection<string> ListaDeProdutos { get; } = new();
    /// <summary>
    /// Written only by SetarListaDeProdutos, and it bounds the configuration-loading loop in
    /// SetarPropriedades, so the list must be built before the properties are loaded.
    /// </summary>
    private int quantidadeDeProdutos;

    /// <summary>
    /// Filled only for incremental types, one entry per product, in the same order as
    /// ListaDeProdutos.
    /// </summary>
    public ObservableCollection<ConfiguracaoControladorFluxoIncremental> ListaDeConfiguracoesIncremental { get; } = new();

    /// <summary>
    /// The positional counterpart, filled only for positional types; for any given type one of
    /// these two lists stays empty.
    /// </summary>
    public ObservableCollection<ConfiguracaoControladorFluxo> ListaDeConfiguracoesPosicional { get; } = new();

    #endregion

    #region Construtor

    public ModeloApresentacaoConfiguracaoDeFluxoDoOperador(
        Bus bus,
        MessageDialog dialog,
        SynchronizationContext sync,
        NavigationController navigation,
        Factory<PresenterBase<
                ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado,
                IdentidadeTipoControladorPulverizacao, Void>>
            telaConfiguracoesAvancadas) : base(bus, dialog, sync, navigation)
    {
        // DisableWhileExecuting keeps the command disabled while an asynchronous save runs, so a
        // second tap cannot start an overlapping save.
        ComandoSalvar = new SynchronizedCommand(SalvarConfiguracao, SynchronizationBehavior.DisableWhileExecuting, true);
        ComandoVoltar = new SynchronizedCommand(TaskComandoVoltar, SynchronizationBehavior.DisableWhileExecuting, true);
    }

    #endregion

    #region Properties ViewModel


    public ICommand ComandoSalvar
    {
        get;
        set
        {
            // The equality guard stops redundant change notifications when the same instance is
            // assigned again.
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public ICommand ComandoVoltar
    {
        get;
        set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public ICommand ShowPopupSalvoComSucesso
    {
        get;
        set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    private string? produtoSelecionado;

    public string? ProdutoSelecionado
    {
        get => produtoSelecionado;
        set
        {
            // The ordinal comparison means that only a genuinely different product name triggers
            // the reload below.
            if (string.Equals(produtoSelecionado, value, StringComparison.Ordinal)) return;
            produtoSelecionado = value;
            // The handler runs before OnPropertyChanged, so the dependent fields already hold the
            // new product's values when the view hears about the change.
            OnProdutoSelecionadoChanged();
            OnPropertyChanged();
        }
    }

    public string? InfoTipoAplicacao
    {
        get;
        set
        {
            if (string.Equals(field, value, StringComparison.Ordinal)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public string? InfoTipoControle
    {
        get;
        set
        {
            if (string.Equals(field, value, StringComparison.Ordinal)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public float? InfoQtdBicos
    {
        get;
        set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public float InfoLarguraTrabalho
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged();
        }
    }

    private float constanteFluxometro;

    public float ConstanteFluxometro
    {
        get => constanteFluxometro;
        set
        {
            // Exact float comparison: any change, however small, triggers revalidation.
            if (constanteFluxometro == value) return;
            constanteFluxometro = value;
            OnConstanteFluxometroChanged();
            OnPropertyChanged();
        }
    }

    private float? acionamentoValvula;

    public float? AcionamentoValvula
    {
        get => acionamentoValvula;
        set
        {
            if (Equals(acionamentoValvula, value)) return;
            acionamentoValvula = value;
            OnAcionamentoValvulaChanged();
            OnPropertyChanged();
        }
    }

    private float? velocidadeTeorica;

    public float? VelocidadeTeorica
    {
        get => velocidadeTeorica;
        set
        {
            if (Equals(velocidadeTeorica, value)) return;
            velocidadeTeorica = value;
            OnVelocidadeTeoricaChanged();
            OnPropertyChanged();
        }
    }

    private float? vazaoMinima;

    public float? VazaoMinima
    {
        get => vazaoMinima;
        set
        {
            if (Equals(vazaoMinima, value)) return;
            vazaoMinima = value;
            OnVazaoMinimaChanged();
            OnPropertyChanged();
        }
    }

    public ConfiguracaoControladorFluxoIncremental? ConfiguracaoIncrementalAtual
    {
        get;
        // Only OnProdutoSelecionadoChanged assigns this; the save path mutates the referenced
        // object, which is the same instance held in ListaDeConfiguracoesIncremental.
        private set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public ConfiguracaoControladorFluxo? ConfiguracaoPosicionalAtual
    {
        get;
        private set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged();
        }
    }

    public bool IsSalvarEnabled
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Runs once when the screen opens, and the order matters. The list must exist before
    /// properties load because loading loops over the product count. The configurations must be
    /// loaded before the first product is selected so that the selection can find its entry.
    /// </summary>
    protected override async Task OnRunStarting(
        IdentidadeTipoControladorPulverizacao input)
    {
        identidadeTipoControladorPulverizacao = input;
        await base.OnRunStarting(identidadeTipoControladorPulverizacao).WithSync();
        Requires.NotNull(ModeloControlador, nameof(ModeloControlador));
        SetarListaDeProdutos();
        // The boolean result is not checked; if loading stopped at a failed product, the remaining
        // products simply have no configuration entry and validation keeps Save disabled for them.
        await SetarPropriedades().WithSync();
        // Selecting the first product fires OnProdutoSelecionadoChanged, which fills the editable
        // fields; an empty list leaves the selection null and nothing is filled.
        ProdutoSelecionado = ListaDeProdutos.FirstOrDefault();
        // Selection-driven assignments may have run validation and enabled Save, so it is cleared
        // again until the operator edits something.
        IsSalvarEnabled = false;
    }

    #endregion

    #region Metodos Privados

    /// <summary>
    /// A blank stored product name is replaced by a default label. For example, a two-product type
    /// with NomeProdutoP1 set to a name and NomeProdutoP2 blank yields that name followed by
    /// Produto2.
    /// </summary>
    private void SetarListaDeProdutos()
    {
        Requires.NotNull(ModeloControlador?.Parametros, nameof(ModeloControlador.Parametros));
        ListaDeProdutos.Clear();
        string nomeProduto;
        // Any type outside the six spray controllers gives zero products, which leaves the list
        // empty and skips all configuration loading.
        quantidadeDeProdutos = identidadeTipoControladorPulverizacao switch
        {
            IdentidadeTipoControladorPulverizacao.ControladorIncrementalPulverizacao1Produto => 1,
            IdentidadeTipoControladorPulverizacao.ControladorIncrementalPulverizacao2Produtos => 2,
            IdentidadeTipoControladorPulverizacao.ControladorIncrementalPulverizacao3Produtos => 3,
            IdentidadeTipoControladorPulverizacao.ControladorPosicionalPulverizacao1Produto => 1,
            IdentidadeTipoControladorPulverizacao.ControladorPosicionalPulverizacao2Produtos => 2,
            IdentidadeTipoControladorPulverizacao.ControladorPosicionalPulverizacao3Produtos => 3,
            _ => 0
        };

        if (quantidadeDeProdutos > 0)
        {
            nomeProduto = ModeloControlador.Parametros.NomeProdutoP1;
            ListaDeProdutos.Add(string.IsNullOrWhiteSpace(nomeProduto) ? Produto1 : nomeProduto);
        }

        if (quantidadeDeProdutos > 1)
        {
            nomeProduto = ModeloControlador.Parametros.NomeProdutoP2;
            ListaDeProdutos.Add(string.IsNullOrWhiteSpace(nomeProduto) ? Produto2 : nomeProduto);
        }

        if (quantidadeDeProdutos > 2)
        {
            nomeProduto = ModeloControlador.Parametros.NomeProdutoP3;
            ListaDeProdutos.Add(string.IsNullOrWhiteSpace(nomeProduto) ? Produto3 : nomeProduto);
        }
    }

    /// <summary>
    /// The result drives every incremental/positional branch in this class; the empty string for
    /// other types makes the NotNullOrWhiteSpace check in SetarPropriedades fail.
    /// </summary>
    private string ObterTipoControle()
    {
        if (identidadeTipoControladorPulverizacao == IdentidadeTipoControladorPulverizacao
                .ControladorIncrementalPulverizacao1Produto ||
            identidadeTipoControladorPulverizacao == IdentidadeTipoControladorPulverizacao
                .ControladorIncrementalPulverizacao2Produtos ||
            identidadeTipoControladorPulverizacao == IdentidadeTipoControladorPulverizacao
                .ControladorIncrementalPulverizacao3Produtos)
        {
            return TipoControladorIncremental;
        }

        if (identidadeTipoControladorPulverizacao == IdentidadeTipoControladorPulverizacao
                .ControladorPosicionalPulverizacao1Produto ||
            identidadeTipoControladorPulverizacao == IdentidadeTipoControladorPulverizacao
                .ControladorPosicionalPulverizacao2Produtos ||
            identidadeTipoControladorPulverizacao == IdentidadeTipoControladorPulverizacao
                .ControladorPosicionalPulverizacao3Produtos)
        {
            return TipoControladorPosicional;
        }

        return string.Empty;
    }

    /// <summary>
    /// Loads the unit configuration for one product and appends it, so calls must be made in
    /// product order to keep the list aligned with ListaDeProdutos. Returns false after showing an
    /// error dialog when the product has no component or the request fails.
    /// </summary>
    private async Task<bool> AdicionarConfiguracaoNaLista(int indexProduto, IdentidadeDispositivo idDispositivo)
    {
        var idComponenteTeorico = ObterComponenteTeorico(indexProduto);
        Requires.NotNull(idComponenteTeorico, nameof(idComponenteTeorico));

        // InfoTipoControle must already be set by SetarPropriedades; otherwise neither branch
        // matches and the invalid-type dialog is shown.
        if (InfoTipoControle == TipoControladorIncremental)
        {
            var configuracao =
                await ObterConfiguracaoControladorDeFluxoIncremental(idDispositivo, idComponenteTeorico).WithSync();
            if (configuracao is null)
            {
                await MessageDialog.ShowAsync(ErroObtendoConfiguracao, null, EventLevel.Error).WithSync();
                return false;
            }

            ListaDeConfiguracoesIncremental.Add(configuracao);
            // During initial loading the current configuration is still null, so the constant is
            // only taken from the selection handler later.
            if (ConfiguracaoIncrementalAtual is not null)
                ConstanteFluxometro = ConfiguracaoIncrementalAtual.FlowmeterK;
        }
        else if (InfoTipoControle == TipoControladorPosicional)
        {
            var configuracao =
                await ObterConfiguracaoControladorDeFluxoPosicional(idDispositivo, idComponenteTeorico).WithSync();
            if (configuracao is null)
            {
                await MessageDialog.ShowAsync(ErroObtendoConfiguracao, null, EventLevel.Error).WithSync();
                return false;
            }

            ListaDeConfiguracoesPosicional.Add(configuracao);
            if (ConfiguracaoPosicionalAtual is not null)
                ConstanteFluxometro = ConfiguracaoPosicionalAtual.PulsosPorLitro;
        }
        else
        {
            await MessageDialog.ShowAsync(TipoControleInvalido, null, EventLevel.Error).WithSync();
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fills the read-only information and the initial editable values, then loads the
    /// configurations. It returns false at the first product whose configuration cannot be loaded,
    /// leaving later products without entries.
    /// </summary>
    private async Task<bool> SetarPropriedades()
    {
        Requires.NotNull(ModeloControlador?.Parametros, nameof(ModeloControlador.Parametros));
        Requires.NotNull(ModeloControlador?.DispositivoControlando?.Identidade.IdentidadeDispositivo,
            nameof(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo));

        InfoTipoAplicacao = Pulverizacao;
        // Largura must have a value here; the null-forgiving access throws otherwise.
        InfoLarguraTrabalho = (float)ModeloControlador.Largura!.Value;
        VelocidadeTeorica = ModeloControlador.Parametros.VelocidadeSimulada;
        // Starts from product 1's minimum flow; selecting a product replaces it with that
        // product's value.
        VazaoMinima = ModeloControlador.Parametros.VazaoMinimoP1;
        InfoTipoControle = ObterTipoControle();
        Requires.NotNullOrWhiteSpace(InfoTipoControle, nameof(InfoTipoControle));

        var idDispositivo = ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo;
        for (var indexProduto = 0; indexProduto < quantidadeDeProdutos; indexProduto++)
        {
            if (!await AdicionarConfiguracaoNaLista(indexProduto, idDispositivo).WithSync())
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Maps a product position to its theoretical component on the controlled device: 0 uses
    /// ComponenteTeorico1, 1 uses ComponenteTeorico3 and 2 uses ComponenteTeorico5. Any other
    /// index, or a missing component, gives null.
    /// </summary>
    private IdentidadeComponenteTeorico? ObterComponenteTeorico(int indexProduto)
        => indexProduto switch
        {
            0 => ModeloControlador?.DispositivoControlando?.ComponenteTeorico1?.Identidade,
            1 => ModeloControlador?.DispositivoControlando?.ComponenteTeorico3?.Identidade,
            2 => ModeloControlador?.DispositivoControlando?.ComponenteTeorico5?.Identidade,
            _ => null
        };

    /// <summary>
    /// Sends a query over the bus and returns null after an error dialog when the reply has no
    /// value or holds a null controller.
    /// </summary>
    private async Task<ConfiguracaoControladorFluxoIncremental?> ObterConfiguracaoControladorDeFluxoIncremental(
        IdentidadeDispositivo idDispositivo,
        IdentidadeComponenteTeorico idComponenteTeorico)
    {
        var consulta = await Bus.Send(
            new ObterControladorFluxoIncrementalTeorico(
                idDispositivo, idComponenteTeorico)).WithSync();
        if (!consulta.TryGetValue(out var controladorFluxoIncrementalTeorico, out var aviso)
            || controladorFluxoIncrementalTeorico is null)
        {
            await MessageDialog.ShowAsync(ErroObtendoConfiguracao, null, EventLevel.Error).WithSync();
            return null;
        }

        // The object returned by Clone() is what gets stored in the list, later edited and sent
        // back on save.
        return controladorFluxoIncrementalTeorico.Configuracao.Clone();
    }

    /// <summary>
    /// Same as the incremental query, but for the positional flow controller.
    /// </summary>
    private async Task<ConfiguracaoControladorFluxo?> ObterConfiguracaoControladorDeFluxoPosicional(
        IdentidadeDispositivo idDispositivo,
        IdentidadeComponenteTeorico idComponenteTeorico)
    {
        var consulta = await Bus.Send(
            new ObterControladorFluxoTeorico(
                idDispositivo, idComponenteTeorico)).WithSync();
        if (!consulta.TryGetValue(out var controladorFluxoPosicionalTeorico, out var aviso)
            || controladorFluxoPosicionalTeorico is null)
        {
            await MessageDialog.ShowAsync(ErroObtendoConfiguracao, null, EventLevel.Error).WithSync();
            return null;
        }

        return controladorFluxoPosicionalTeorico.Configuracao.Clone();
    }

    /// <summary>
    /// Writes the edited values for the selected product only, persists the controller model, and
    /// then pushes the flowmeter constant to that product's unit. Save is re-enabled after a
    /// failure so the operator can retry; after success it stays disabled until the next edit.
    /// </summary>
    private async Task SalvarConfiguracao()
    {
        Requires.NotNull(ModeloControlador, nameof(ModeloControlador));
        Requires.NotNull(ProdutoSelecionado, nameof(ProdutoSelecionado));

        // The simulated speed is shared by all products, so it is written whatever product is
        // selected; a cleared field is saved as 0.
        ModeloControlador.ParametrosEditaveis.VelocidadeSimulada = VelocidadeTeorica ?? 0;
        var indexProdutoSelecionado = ListaDeProdutos.IndexOf(ProdutoSelecionado);
        // A selection that is not in the list ends the save without a dialog and without changing
        // Save's state.
        if (indexProdutoSelecionado < 0) return;

        // The position selects the P1, P2 or P3 fields; for example, the second product in the
        // list writes TempoAberturaValvulaP2 and VazaoMinimoP2 and later targets
        // ComponenteTeorico3.
        switch (indexProdutoSelecionado)
        {
            case 0:
                ModeloControlador.ParametrosEditaveis.TempoAberturaValvulaP1 = AcionamentoValvula ?? 0;
                ModeloControlador.ParametrosEditaveis.VazaoMinimoP1 = VazaoMinima ?? 0;
                break;
            case 1:
                ModeloControlador.ParametrosEditaveis.TempoAberturaValvulaP2 = AcionamentoValvula ?? 0;
                ModeloControlador.ParametrosEditaveis.VazaoMinimoP2 = VazaoMinima ?? 0;
                break;
            case 2:
                ModeloControlador.ParametrosEditaveis.TempoAberturaValvulaP3 = AcionamentoValvula ?? 0;
                ModeloControlador.ParametrosEditaveis.VazaoMinimoP3 = VazaoMinima ?? 0;
                break;
        }

        // The model's parameters are persisted before the unit is configured, so a unit failure
        // below leaves the parameters already saved.
        var sucesso = await ModeloControlador.SalvarConfiguracao().WithSync();

        var idComponenteTeorico = ObterComponenteTeorico(indexProdutoSelecionado);
        // A product without a theoretical component is treated as a failed save, even though the
        // parameters were persisted.
        if (!sucesso || idComponenteTeorico is null)
        {
            await MessageDialog.ShowAsync(ErroSalvar, null, EventLevel.Error).WithSync();
            IsSalvarEnabled = true;
            return;
        }

        if (InfoTipoControle == TipoControladorIncremental)
        {
            sucesso &= await SalvarConfiguracaoControladorFluxoIncremental(idComponenteTeorico).WithSync();
        }
        else if (InfoTipoControle == TipoControladorPosicional)
        {
            sucesso &= await SalvarConfiguracaoControladorFluxoPosicional(idComponenteTeorico).WithSync();
        }
        else
        {
            // Unlike the other failures, this path leaves IsSalvarEnabled unchanged.
            await MessageDialog.ShowAsync(TipoControleInvalido, null, EventLevel.Error).WithSync();
            return;
        }

        // A unit that refused its configuration fails the save like the parameters above.
        if (!sucesso)
        {
            await MessageDialog.ShowAsync(ErroSalvar, null, EventLevel.Error).WithSync();
            IsSalvarEnabled = true;
            return;
        }

        IsSalvarEnabled = false;
        // Null-conditional: if no popup command has been assigned, the save finishes silently.
        ShowPopupSalvoComSucesso?.Execute(null);
    }

    /// <summary>
    /// Copies the edited constant into the current incremental configuration as FlowmeterK and
    /// sends it to the unit. Success means the returned warnings equal Nenhum; any other warning
    /// value counts as failure.
    /// </summary>
    private async Task<bool> SalvarConfiguracaoControladorFluxoIncremental(
        IdentidadeComponenteTeorico idComponenteTeorico)
    {
        Requires.NotNull(ModeloControlador?.DispositivoControlando?.Identidade,
            nameof(ModeloControlador.DispositivoControlando.Identidade));
        Requires.NotNull(ConfiguracaoIncrementalAtual, nameof(ConfiguracaoIncrementalAtual));
        // Because the current configuration is the instance stored in the list, this edit also
        // persists in memory when the operator switches products.
        ConfiguracaoIncrementalAtual.FlowmeterK = ConstanteFluxometro;

        var avisosControladorFluxoIncrementalTeorico = await Bus.Send(
            new ConfigurarControladorFluxoIncrementalTeorico(
                ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                idComponenteTeorico,
                ConfiguracaoIncrementalAtual)).WithSync();
        return avisosControladorFluxoIncrementalTeorico ==
               AvisosControladorFluxoIncrementalTeorico.Nenhum;
    }

    /// <summary>
    /// Positional variant: the constant goes into PulsosPorLitro, and success again requires a
    /// result of Nenhum.
    /// </summary>
    private async Task<bool> SalvarConfiguracaoControladorFluxoPosicional(
        IdentidadeComponenteTeorico idComponenteTeorico)
    {
        Requires.NotNull(ModeloControlador?.DispositivoControlando?.Identidade,
            nameof(ModeloControlador.DispositivoControlando.Identidade));
        Requires.NotNull(ConfiguracaoPosicionalAtual, nameof(ConfiguracaoPosicionalAtual));
        ConfiguracaoPosicionalAtual.PulsosPorLitro = ConstanteFluxometro;

        var avisosControladorFluxoPosicionalTeorico = await Bus.Send(
            new ConfigurarControladorFluxoTeorico(
                ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
                idComponenteTeorico,
                ConfiguracaoPosicionalAtual)).WithSync();
        return avisosControladorFluxoPosicionalTeorico ==
               AvisosControladorFluxoTeorico.Nenhum;
    }

    /// <summary>
    /// Sets IsSalvarEnabled from the current field values. Each editable field's change handler
    /// calls it, and so do the assignments made by the product-selection handler.
    /// </summary>
    private void ValidarParametrosInseridos()
    {
        // Valve actuation time and simulated speed may be zero. The flowmeter constant and the
        // minimum flow must be strictly positive. A cleared (null) field, or a product whose unit
        // configuration could not be loaded, always disables saving.
        if (AcionamentoValvula is null or < 0 ||
            VelocidadeTeorica is null or < 0 ||
            ConstanteFluxometro <= 0 ||
            VazaoMinima is null or <= 0 ||
            (ConfiguracaoIncrementalAtual is null && ConfiguracaoPosicionalAtual is null))
        {
            IsSalvarEnabled = false;
            return;
        }

        IsSalvarEnabled = true;
    }

    #endregion

    #region Handlers ViewModel

    /// <summary>
    /// Each editable value forwards its change to the shared validation so that Save reflects the
    /// latest input.
    /// </summary>
    private void OnConstanteFluxometroChanged()
        => ValidarParametrosInseridos();

    private void OnAcionamentoValvulaChanged()
        => ValidarParametrosInseridos();

    private void OnVelocidadeTeoricaChanged()
        => ValidarParametrosInseridos();

    private void OnVazaoMinimaChanged()
        => ValidarParametrosInseridos();

    /// <summary>
    /// Reloads the editable fields for the newly selected product. Each assignment below triggers
    /// validation, so Save is explicitly disabled at the end.
    /// </summary>
    private void OnProdutoSelecionadoChanged()
    {
        if (ProdutoSelecionado is null || ModeloControlador?.Parametros is null) return;

        // The simulated speed is reset to the stored value on every product switch, which discards
        // an unsaved edit of it.
        VelocidadeTeorica = ModeloControlador.Parametros.VelocidadeSimulada;
        var indexProdutoSelecionado = ListaDeProdutos.IndexOf(ProdutoSelecionado);
        if (indexProdutoSelecionado < 0) return;

        if (InfoTipoControle == TipoControladorIncremental)
        {
            // The configuration lists are filled in the same order as ListaDeProdutos, one entry
            // per product. If loading stopped early at a failed product, a later index has no
            // entry and the product has no configuration.
            ConfiguracaoIncrementalAtual = ListaDeConfiguracoesIncremental.ElementAtOrDefault(indexProdutoSelecionado);
            // A product without a configuration entry shows a constant of 0, which validation
            // rejects, keeping Save disabled.
            ConstanteFluxometro = ConfiguracaoIncrementalAtual?.FlowmeterK ?? 0;
        }
        else if (InfoTipoControle == TipoControladorPosicional)
        {
            ConfiguracaoPosicionalAtual = ListaDeConfiguracoesPosicional.ElementAtOrDefault(indexProdutoSelecionado);
            // For positional units the flowmeter constant shown is the unit's pulses-per-litre
            // value.
            ConstanteFluxometro = ConfiguracaoPosicionalAtual?.PulsosPorLitro ?? 0;
        }

        // Same position-to-P1/P2/P3 mapping as in SalvarConfiguracao, so the values shown and the
        // values written stay in step.
        switch (indexProdutoSelecionado)
        {
            case 0:
                AcionamentoValvula = ModeloControlador?.Parametros.TempoAberturaValvulaP1;
                InfoQtdBicos = ModeloControlador?.Parametros.QuantidadeDeBicosP1;
                VazaoMinima = ModeloControlador?.Parametros.VazaoMinimoP1;
                break;
            case 1:
                AcionamentoValvula = ModeloControlador?.Parametros.TempoAberturaValvulaP2;
                InfoQtdBicos = ModeloControlador?.Parametros.QuantidadeDeBicosP2;
                VazaoMinima = ModeloControlador?.Parametros.VazaoMinimoP2;
                break;
            case 2:
                AcionamentoValvula = ModeloControlador?.Parametros.TempoAberturaValvulaP3;
                InfoQtdBicos = ModeloControlador?.Parametros.QuantidadeDeBicosP3;
                VazaoMinima = ModeloControlador?.Parametros.VazaoMinimoP3;
                break;
            // Unreachable for lists of up to three products; the nulls would keep validation from
            // enabling Save.
            default:
                AcionamentoValvula = null;
                InfoQtdBicos = null;
                VazaoMinima = null;
                break;
        }

        // Selecting a product is not an edit, so Save stays disabled until the operator changes a
        // value and validation passes.
        IsSalvarEnabled = false;
    }

    #endregion
}
