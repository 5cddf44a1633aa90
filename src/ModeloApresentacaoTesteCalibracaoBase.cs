/*
 * Runs a flow-meter calibration test for a spraying controller as a view model. OnRunStarting
 * stores the controller model, subscribes to flow events through RegistrarEvento, lists the
 * products and loads product data. IniciarTeste then commands the flow controller and opens the
 * valves. Subclasses feed readings into ProcessarLeituraFluxo, which updates the real dose and
 * waits for the flow to hold near the theoretical value for five seconds before collection may
 * begin. Once collection is running, readings are averaged. PararTeste closes the valves, and
 * TaskComandoSalvar checks the new pulse count, persists it and records a calibration entry.
 * ModeloControlador must be set by OnRunStarting before any command or reading touches it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Dispositivos;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Calibracao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.ApontamentosAlarmeResumido;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioOperacao.SessoesDeTrabalho;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessaoDeTrabalho.Dados;
using Solribex.Mapa.Mensagens;
using Solribex.Presentation.View;
// ReSharper disable VirtualMemberCallInConstructor

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoTesteCalibracaoBase : ModeloApresentacaoBase<ModeloControladorPulverizacao>
{
    #region Campos

    /// <summary>
    /// Times how long the filtered flow has stayed inside the stability band before collection
    /// starts. ProcessarLeituraFluxo resets it on every out-of-band reading, and
    /// FluxometroEstabilizouPorTempoSuficiente restarts it on the next in-band reading.
    /// </summary>
    private readonly Stopwatch tempoEstavelFluxometro = new();
    /// <summary>
    /// Stamped by IniciarColeta; TaskComandoSalvar subtracts it from the current time to get the
    /// duration, in seconds, stored in the calibration alarm entry.
    /// </summary>
    private DateTime inicioCalibracao;
    /// <summary>
    /// Subscription returned by RegistrarEvento during OnRunStarting; it is released in Dispose.
    /// </summary>
    private IDisposable? eventoFluxo;
    /// <summary>
    /// Running sum of filtered flow readings taken while collecting; together with contadorEventos
    /// it gives LitrosMedio, and only LimparColetas zeroes both.
    /// </summary>
    private float litrosAcumulado = 0f;
    /// <summary>
    /// Number of readings added to litrosAcumulado; it is incremented before the division, so the
    /// mean never divides by zero.
    /// </summary>
    private int contadorEventos = 0;
    /// <summary>
    /// Speed in metres per second, derived from VelocidadeSimulada by OnVelocidadeSimuladaChanged,
    /// for example 18 becomes 5; LitrosTeorico reads this field instead of VelocidadeSimulada.
    /// </summary>
    private float velocidadeMs = 0;
    /// <summary>
    /// When true, the general valve receives the opposite on/off state from the section valves in
    /// both valve-switching paths.
    /// </summary>
    private bool inverterValvulaGeral = false;

    #endregion

    #region Construtor

    /// <summary>
    /// Wraps every action in a SynchronizedCommand created with DisableWhileExecuting; the popup
    /// commands below are not created here and are only executed by this class.
    /// </summary>
    protected ModeloApresentacaoTesteCalibracaoBase(
        Bus bus,
        MessageDialog messageDialog,
        SynchronizationContext synchronizationContext,
        NavigationController navigationController
    ) : base(bus, messageDialog, synchronizationContext, navigationController)
    {
        ComandoIniciarTeste = new SynchronizedCommand(IniciarTeste, SynchronizationBehavior.DisableWhileExecuting, true);
        ComandoPararTeste = new SynchronizedCommand(PararTeste, SynchronizationBehavior.DisableWhileExecuting, true);
        ComandoIniciarColeta = new SynchronizedCommand(IniciarColeta, SynchronizationBehavior.DisableWhileExecuting, true);
        ComandoAdicionarColeta = new SynchronizedCommand(AdicionarColeta, SynchronizationBehavior.DisableWhileExecuting, true);
        ComandoSalvar = new SynchronizedCommand(TaskComandoSalvar, SynchronizationBehavior.DisableWhileExecuting, true);
        ComandoLimpar = new SynchronizedCommand(LimparCalibracao, SynchronizationBehavior.DisableWhileExecuting, true);
    }

    #endregion

    #region Coleções

    /// <summary>
    /// Sample values for the current calibration; both LimparColetas and LimparCalibracao empty it.
    /// </summary>
    public ObservableCollection<float> Coletas { get; } = new();
    /// <summary>
    /// Filled by CarregarProdutos with one to three names depending on the controller type; the
    /// first entry becomes the initial selection.
    /// </summary>
    public ObservableCollection<string> Produtos { get; } = new();

    #endregion

    #region Comandos

    /// <summary>
    /// Each command property raises its change notification only when the new instance differs by
    /// Equals, so assigning the same command again is silent.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? comandoIniciarTeste;
    public ICommand? ComandoIniciarTeste { get => comandoIniciarTeste; set { if (Equals(comandoIniciarTeste, value)) return; comandoIniciarTeste = value; OnPropertyChanged("ComandoIniciarTeste"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? comandoIniciarColeta;
    public ICommand? ComandoIniciarColeta { get => comandoIniciarColeta; set { if (Equals(comandoIniciarColeta, value)) return; comandoIniciarColeta = value; OnPropertyChanged("ComandoIniciarColeta"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? comandoPararTeste;
    public ICommand? ComandoPararTeste { get => comandoPararTeste; set { if (Equals(comandoPararTeste, value)) return; comandoPararTeste = value; OnPropertyChanged("ComandoPararTeste"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? comandoAdicionarColeta;
    public ICommand? ComandoAdicionarColeta { get => comandoAdicionarColeta; set { if (Equals(comandoAdicionarColeta, value)) return; comandoAdicionarColeta = value; OnPropertyChanged("ComandoAdicionarColeta"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? comandoSalvar;
    public ICommand? ComandoSalvar { get => comandoSalvar; set { if (Equals(comandoSalvar, value)) return; comandoSalvar = value; OnPropertyChanged("ComandoSalvar"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? comandoLimpar;
    public ICommand? ComandoLimpar { get => comandoLimpar; set { if (Equals(comandoLimpar, value)) return; comandoLimpar = value; OnPropertyChanged("ComandoLimpar"); } }

    /// <summary>
    /// Popup commands are assigned from outside. Most call sites use ?.Execute, so a missing popup
    /// is skipped; TaskComandoVoltar calls ShowPopupNaoSalvou directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? showPopupIniciarColeta;
    public ICommand? ShowPopupIniciarColeta { get => showPopupIniciarColeta; set { if (Equals(showPopupIniciarColeta, value)) return; showPopupIniciarColeta = value; OnPropertyChanged("ShowPopupIniciarColeta"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? showPopupSalvar;
    public ICommand? ShowPopupSalvar { get => showPopupSalvar; set { if (Equals(showPopupSalvar, value)) return; showPopupSalvar = value; OnPropertyChanged("ShowPopupSalvar"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? showPopupNaoSalvou;
    public ICommand? ShowPopupNaoSalvou { get => showPopupNaoSalvou; set { if (Equals(showPopupNaoSalvou, value)) return; showPopupNaoSalvou = value; OnPropertyChanged("ShowPopupNaoSalvou"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? showPopupValorDiferente;
    public ICommand? ShowPopupValorDiferente { get => showPopupValorDiferente; set { if (Equals(showPopupValorDiferente, value)) return; showPopupValorDiferente = value; OnPropertyChanged("ShowPopupValorDiferente"); } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand? showPopupNuloNegativo;
    public ICommand? ShowPopupNuloNegativo { get => showPopupNuloNegativo; set { if (Equals(showPopupNuloNegativo, value)) return; showPopupNuloNegativo = value; OnPropertyChanged("ShowPopupNuloNegativo"); } }

    #endregion

    #region Propriedades de Estado

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private EstadoCalibracao estadoCalibracao;
    /// <summary>
    /// Moves NaoInicializado → Estabilizando in IniciarTeste, → Coletando in IniciarColeta, and →
    /// Finalizado in PararTeste. LimparColetas and a rejected save put it back to NaoInicializado.
    /// </summary>
    public EstadoCalibracao EstadoCalibracao { get => estadoCalibracao; set { if (estadoCalibracao == value) return; estadoCalibracao = value; OnPropertyChanged("EstadoCalibracao"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool testeIniciado;
    /// <summary>
    /// True from a successful start until a stop or reset. PararTeste uses it to pick its path, and
    /// OnRunFinishing clears it.
    /// </summary>
    public bool TesteIniciado { get => testeIniciado; set { if (testeIniciado == value) return; testeIniciado = value; OnPropertyChanged("TesteIniciado"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool coletaIniciada;
    /// <summary>
    /// Switches ProcessarLeituraFluxo from waiting for stability to accumulating readings.
    /// IniciarTeste clears it, but LimparColetas does not, and a completed stop leaves it true.
    /// </summary>
    public bool ColetaIniciada { get => coletaIniciada; set { if (coletaIniciada == value) return; coletaIniciada = value; OnPropertyChanged("ColetaIniciada"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int tempoTeste;
    /// <summary>
    /// Test length in seconds: IniciarTeste divides it by 60 to scale the per-minute theoretical
    /// flow into LitrosTotalTeorico.
    /// </summary>
    public int TempoTeste { get => tempoTeste; set { if (tempoTeste == value) return; tempoTeste = value; OnPropertyChanged("TempoTeste"); } }
    #endregion

    #region Propriedades de Valores
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float doseTeorica;
    /// <summary>
    /// Also notifies LitrosTeorico, because that value is computed from the dose on every read.
    /// </summary>
    public float DoseTeorica { get => doseTeorica; set { if (doseTeorica == value) return; doseTeorica = value; OnPropertyChanged("LitrosTeorico"); OnPropertyChanged(nameof(DoseTeorica)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float doseReal;
    public float DoseReal { get => doseReal; set { if (doseReal == value) return; doseReal = value; OnPropertyChanged(nameof(DoseReal)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float erroDaDose;
    /// <summary>
    /// Only ProcessarLeituraFluxo writes this, as the percentage by which the real dose falls short
    /// of the theoretical one.
    /// </summary>
    public float ErroDaDose { get => erroDaDose; private set { if (erroDaDose == value) return; erroDaDose = value; OnPropertyChanged(nameof(ErroDaDose)); } }

    /// <summary>
    /// Theoretical flow per minute: dose × metres travelled per minute × width gives the area
    /// sprayed per minute, and /10000 turns square metres into hectares. For example, a dose of
    /// 100, 18 km/h (5 m/s) and a 10 m width give 100·5·60/10000·10 = 30.
    /// </summary>
    public float LitrosTeorico => DoseTeorica * this.velocidadeMs * 60 / 10000f * LarguraAplicacao;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float litrosMedio;
    /// <summary>
    /// Mean of the filtered readings taken during collection, recomputed on every accumulated
    /// reading.
    /// </summary>
    public float LitrosMedio { get => litrosMedio; set { if (litrosMedio == value) return; litrosMedio = value; OnPropertyChanged("LitrosMedio"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float litrosAtuais;
    public float LitrosAtuais { get => litrosAtuais; set { if (litrosAtuais == value) return; litrosAtuais = value; OnPropertyChanged("LitrosAtuais"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float litrosTotalTeorico;
    /// <summary>
    /// Expected volume for the whole test; for example, 30 per minute over a TempoTeste of 120
    /// gives 60.
    /// </summary>
    public float LitrosTotalTeorico { get => litrosTotalTeorico; set { if (litrosTotalTeorico == value) return; litrosTotalTeorico = value; OnPropertyChanged("LitrosTotalTeorico"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float quantidadeBicos;
    public float QuantidadeBicos { get => quantidadeBicos; set { if (quantidadeBicos == value) return; quantidadeBicos = value; OnPropertyChanged(nameof(QuantidadeBicos)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float velocidadeSimulada;
    public float VelocidadeSimulada
    {
        get => velocidadeSimulada;
        set
        {
            if (velocidadeSimulada == value)
                return;

            velocidadeSimulada = value;

            // Runs before the notification so velocidadeMs is already updated when LitrosTeorico
            // is re-read by listeners.
            OnVelocidadeSimuladaChanged();

            OnPropertyChanged(nameof(VelocidadeSimulada));
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float larguraAplicacao;
    /// <summary>
    /// Also notifies LitrosTeorico, which multiplies by this width.
    /// </summary>
    public float LarguraAplicacao { get => larguraAplicacao; set { if (larguraAplicacao == value) return; larguraAplicacao = value; OnPropertyChanged("LitrosTeorico"); OnPropertyChanged("LarguraAplicacao"); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float pulsosAtuais;
    /// <summary>
    /// Pulse count currently in use; TaskComandoSalvar measures the percentage change against it
    /// and overwrites it with NovoPulsos after a successful save.
    /// </summary>
    public float PulsosAtuais
    {
        get => pulsosAtuais;
        set
        {
            if (pulsosAtuais == value)
                return;

            pulsosAtuais = value;

            OnPropertyChanged(nameof(PulsosAtuais));
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float novoPulsos;
    /// <summary>
    /// Candidate pulse count; a save rejects values of 1 or less and NaN, and LimparColetas and
    /// LimparCalibracao zero it.
    /// </summary>
    public float NovoPulsos { get => novoPulsos; set { if (novoPulsos == value) return; novoPulsos = value; OnPropertyChanged(nameof(NovoPulsos)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float? mlColetado;
    /// <summary>
    /// Notifies LitrosColetados before running OnMlColetadoChanged, so the derived litres are
    /// announced even when the handler returns early.
    /// </summary>
    public float? MlColetado
    {
        get => mlColetado;
        set
        {
            if (Nullable.Equals(mlColetado, value))
                return;

            mlColetado = value;

            OnPropertyChanged(nameof(LitrosColetados));

            OnMlColetadoChanged();

            OnPropertyChanged(nameof(MlColetado));
        }
    }

    /// <summary>
    /// Converts millilitres to litres, giving 0 when no value is entered; for example, 1500 becomes
    /// 1.5.
    /// </summary>
    public float LitrosColetados
        => MlColetado.HasValue
            ? (MlColetado ?? 0f) / 1000f
            : 0f;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float mediaColetas;
    public float MediaColetas { get => mediaColetas; set { if (mediaColetas == value) return; mediaColetas = value; OnPropertyChanged(nameof(MediaColetas)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool testeCompletado = false;
    /// <summary>
    /// Set by a completed stop or by a positive collected amount. TaskComandoVoltar uses it to warn
    /// once about an unsaved result before allowing the back navigation.
    /// </summary>
    public bool TesteCompletado { get => testeCompletado; set { if (testeCompletado == value) return; testeCompletado = value; OnPropertyChanged(nameof(TesteCompletado)); } }
    #endregion

    #region Controles de Interface

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool salvarComDiferenca = false;
    /// <summary>
    /// Lets TaskComandoSalvar proceed when the new pulses differ from the current ones by more than
    /// 25 percent.
    /// </summary>
    public bool SalvarComDiferenca { get => salvarComDiferenca; set { if (salvarComDiferenca == value) return; salvarComDiferenca = value; OnPropertyChanged(nameof(SalvarComDiferenca)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string produtoSelecionado = string.Empty;
    /// <summary>
    /// Compared ordinally, so only an exact string change triggers the reload in
    /// OnProdutoSelecionadoChanged, which runs before the notification.
    /// </summary>
    public string ProdutoSelecionado
    {
        get => this.produtoSelecionado;
        set
        {
            if (string.Equals(this.produtoSelecionado, value, StringComparison.Ordinal))
                return;

            this.produtoSelecionado = value;

            this.OnProdutoSelecionadoChanged();

            this.OnPropertyChanged(nameof(this.ProdutoSelecionado));
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool adicionarColetaHabilitar;
    public bool AdicionarColetaHabilitar { get => adicionarColetaHabilitar; set { if (adicionarColetaHabilitar == value) return; adicionarColetaHabilitar = value; OnPropertyChanged(nameof(AdicionarColetaHabilitar)); } }

    /// <summary>
    /// Stays false until the first ObterDadosEspecificos in OnRunStarting finishes, so selecting
    /// the first product inside CarregarProdutos does not start a second, concurrent load.
    /// </summary>
    private bool dadosEspecificosCarregados;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int indiceProduto;
    public int IndiceProduto { get => indiceProduto; set { if (indiceProduto == value) return; indiceProduto = value; OnPropertyChanged(nameof(IndiceProduto)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool selecaoProdutoHabilitado = true;
    /// <summary>
    /// Turned off once a test starts and back on when it is stopped, aborted, reset or saved, so
    /// the product cannot change mid-test.
    /// </summary>
    public bool SelecaoProdutoHabilitado { get => selecaoProdutoHabilitado; set { if (selecaoProdutoHabilitado == value) return; selecaoProdutoHabilitado = value; OnPropertyChanged(nameof(SelecaoProdutoHabilitado)); } }
    #endregion

    #region Propriedades de Identidade

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IdentidadeComponente? identidadeValvulaGeral;
    /// <summary>
    /// Target of the general-valve command in both valve-switching paths; the value is passed to
    /// the bus message as it is, including null.
    /// </summary>
    protected IdentidadeComponente? IdentidadeValvulaGeral
    { get => identidadeValvulaGeral; set { if (identidadeValvulaGeral == value) return; identidadeValvulaGeral = value; OnPropertyChanged(nameof(IdentidadeValvulaGeral)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IdentidadeComponente? identidadeControladorFluxoPrincipal;
    protected IdentidadeComponente? IdentidadeControladorFluxoPrincipal
    { get => identidadeControladorFluxoPrincipal; set { if (identidadeControladorFluxoPrincipal == value) return; identidadeControladorFluxoPrincipal = value; OnPropertyChanged(nameof(IdentidadeControladorFluxoPrincipal)); } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IEnumerable<IdentidadeComponente> identidadeValvulas = Array.Empty<IdentidadeComponente>();
    /// <summary>
    /// Enumerated each time the valves are switched, so a deferred query is evaluated again on
    /// every switch. The setter compares by reference.
    /// </summary>
    protected IEnumerable<IdentidadeComponente> IdentidadeValvulas
    {
        get => this.identidadeValvulas;
        set
        {
            if (Equals(this.identidadeValvulas, value))
                return;
            this.identidadeValvulas = value;
            this.OnPropertyChanged(nameof(this.IdentidadeValvulas));
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IdentidadeTipoControladorPulverizacao tipoControlador;
    protected IdentidadeTipoControladorPulverizacao TipoControlador
    {
        get => tipoControlador;
        set
        {
            if (tipoControlador == value)
                return;

            tipoControlador = value;

            OnPropertyChanged(nameof(TipoControlador));
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int qtdProdutos;
    protected int QtdProdutos
    {
        get => qtdProdutos;
        set
        {
            if (qtdProdutos == value)
                return;

            qtdProdutos = value;

            OnPropertyChanged(nameof(QtdProdutos));
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ModeloControladorPulverizacao? modeloControlador;
    /// <summary>
    /// The getter hides null with !, so reading it before OnRunStarting assigns the model returns
    /// null despite the non-nullable type.
    /// </summary>
    protected ModeloControladorPulverizacao ModeloControlador
    {
        get => modeloControlador!;
        set
        {
            if (Equals(modeloControlador, value))
                return;
            modeloControlador = value;
            OnPropertyChanged(nameof(ModeloControlador));
        }
    }
    #endregion

    #region Métodos Estáticos

    /// <summary>
    /// True only for the three positional transistor-nozzle controller types; every other type
    /// gives false.
    /// </summary>
    protected static bool UsaPulverizacaoPosicional(IdentidadeTipoControladorPulverizacao tipoControlador) => tipoControlador switch
    {
        IdentidadeTipoControladorPulverizacao.BicosTransistorUmProdutoPosicional => true,
        IdentidadeTipoControladorPulverizacao.BicosTransistorDoisProdutosPosicional => true,
        IdentidadeTipoControladorPulverizacao.BicosTransistorPosicional => true,

        _ => false,
    };

    /// <summary>
    /// True only for the three incremental transistor-nozzle controller types; every other type
    /// gives false.
    /// </summary>
    protected static bool UsaPulverizacaoIncremental(IdentidadeTipoControladorPulverizacao tipoControlador) => tipoControlador switch
    {
        IdentidadeTipoControladorPulverizacao.BicosTransistorUmProdutoIncremental => true,
        IdentidadeTipoControladorPulverizacao.BicosTransistorDoisProdutosIncremental => true,
        IdentidadeTipoControladorPulverizacao.BicosTransistorIncremental => true,

        _ => false,
    };

    /// <summary>
    /// Maps product indexes 0, 1 and 2 to the theoretical identity of slots 1, 3 and 5; any other
    /// index throws ArgumentOutOfRangeException.
    /// </summary>
    protected static IdentidadeComponenteTeorico ObterControladorTeoricoFluxoPrincipal(
        DispositivoControlandoComponente dispositivoControlando,
        int produto
    ) => produto switch
    {
        0 => dispositivoControlando.ComponenteTeorico1.Identidade,
        1 => dispositivoControlando.ComponenteTeorico3.Identidade,
        2 => dispositivoControlando.ComponenteTeorico5.Identidade,

        _ => throw new ArgumentOutOfRangeException("produto", "Índice deve ser entre 1 e 3."),
    };

    #endregion

    #region Métodos Abstratos

    /// <summary>
    /// Must return the subscription that delivers flow readings for this controller type; it is
    /// disposed together with the view model.
    /// </summary>
    protected abstract IDisposable RegistrarEvento(IdentidadeTipoControladorPulverizacao tipoControlador);
    /// <summary>
    /// Loads product-specific settings; it is awaited once at start and fired without awaiting on
    /// each later product change.
    /// </summary>
    protected abstract Task ObterDadosEspecificos();
    /// <summary>
    /// Starts the flow controller, or stops it when parar is true, and reports success; every
    /// caller aborts on false.
    /// </summary>
    protected abstract Task<bool> EnviarComandoControladorFluxo(bool parar = false);
    /// <summary>
    /// Persists NovoPulsos and reports success; on false, TaskComandoSalvar returns without
    /// touching state.
    /// </summary>
    protected abstract Task<bool> SalvarPulsos();

    #endregion

    #region Despacho de Eventos do Use Case

    /// <summary>
    /// The order matters. The model must be stored before CarregarProdutos reads its parameters,
    /// and the flag is set only after the first specific load completes, which keeps the initial
    /// product selection from loading twice.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
    protected override async Task OnRunStarting(ModeloControladorPulverizacao input)
    {
        Validation.Requires.NotNull(input, nameof(input));

        this.ModeloControlador = input;

        // Casts the stored controller type, asserting with ! that a value exists; the suppression
        // above covers this.
        var tipoControlador =
            (IdentidadeTipoControladorPulverizacao)ModeloControlador.IdentidadeTipoControlador.Valor!;

        this.eventoFluxo = RegistrarEvento(tipoControlador);

        this.CarregarProdutos(tipoControlador);

        await this.ObterDadosEspecificos();
        this.dadosEspecificosCarregados = true;
    }


    /// <summary>
    /// Clears only the started flag; it sends no stop command and leaves the valves as they are.
    /// </summary>
    protected override Task OnRunFinishing()
    {
        TesteIniciado = false;

        return Task.CompletedTask;
    }
    #endregion

    #region Básicos

    /// <summary>
    /// Releases the flow subscription after the base cleanup, so no further readings arrive at a
    /// disposed model.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        this.eventoFluxo?.Dispose();
    }

    protected async Task<bool> TaskComandoSalvar()
    {
        // Percentage change of the new pulses against the current ones; for example, 400 → 450
        // gives 12.5. A current value of 0 makes the result infinite, so a save then needs
        // SalvarComDiferenca.
        float diferenca = Math.Abs((PulsosAtuais - NovoPulsos) / PulsosAtuais * 100f);

        // The explicit NaN test is needed because NaN <= 1 is false. A rejected value also resets
        // the state and all samples.
        if (NovoPulsos <= 1f || float.IsNaN(NovoPulsos))
        {
            var mensagem = StringsLiquido.PulsoInvalido;

            await MessageDialog.ShowAsync(
                string.Format(CultureInfo.InvariantCulture, mensagem, NovoPulsos), StringsLiquido.Atencao,
                EventLevel.Warning, MessageDialogResult.Ok).WithSync();

            this.EstadoCalibracao = EstadoCalibracao.NaoInicializado;

            this.LimparColetas();

            return false;
        }

        // A change above 25 percent stops here and shows the difference popup unless
        // SalvarComDiferenca is already set.
        if (diferenca > 25 && !SalvarComDiferenca)
        {
            this.ShowPopupValorDiferente?.Execute(null);

            return false;
        }

        // A failed save returns false and keeps NovoPulsos and the samples, so the save can be
        // retried.
        var salvo = await this.SalvarPulsos().WithSync();

        if (!salvo)
        {
            return false;
        }

        // A calibration entry is recorded only when a work session exists; its duration runs from
        // the moment collection started until now.
        if (ModeloControlador.SessaoDeTrabalho != null)
        {
            var apontamentoAlarmeResumido = new ApontamentoAlarmeResumido(
                new IdentidadeApontamentoAlarmeResumido(
                    ModeloControlador.DispositivoAplicando.Identidade,
                    FabricaIdentidadeAlarmePulverizacao.SistemaCalibrado,
                    Mathematics.Model.TimeDate.CoarseSolribexEpochDateTime.Now),
                ModeloControlador.SessaoDeTrabalho.Identidade,
                ModeloControlador.StatusControlador.SensorPosicao.Posicao,
                new Mathematics.Model.Dimensions.Time.Second((float)(DateTime.Now - inicioCalibracao).TotalSeconds),
                0f
            );

            await ServicoApontamentoAlarmeResumido.Cadastrar(Bus,
                    ModeloControlador.DispositivoAplicando.Identidade.IdentidadeDispositivo, apontamentoAlarmeResumido)
                .WithSync();
        }

        await MessageDialog.ShowAsync(
            StringsLiquido.NotificationBodyPulverizacaoCalibracaoSucesso,
            StringsLiquido.Sucesso,
            EventLevel.Warning,
            MessageDialogResult.Ok).WithSync();

        // Copies the new pulses before LimparColetas, because LimparColetas zeroes NovoPulsos.
        this.PulsosAtuais = this.NovoPulsos;
        this.LimparColetas();
        this.SelecaoProdutoHabilitado = true;

        return salvo;
    }

    /// <summary>
    /// Back navigation with an unsaved completed test only shows the warning and clears the flag,
    /// so a second press stops the test and leaves.
    /// </summary>
    protected override async Task TaskComandoVoltar()
    {
        if (this.TesteCompletado)
        {
            ShowPopupNaoSalvou.Execute(null);
            this.TesteCompletado = false;
            return;
        }

        await this.PararTeste().WithSync();
        await base.TaskComandoVoltar().WithSync();
    }

    /// <summary>
    /// Lighter reset than LimparColetas: it clears only the candidate pulses, the samples and their
    /// mean, leaving test state and readings alone.
    /// </summary>
    protected Task LimparCalibracao()
    {
        NovoPulsos = 0;
        Coletas.Clear();
        MediaColetas = 0;

        return Task.CompletedTask;
    }
    #endregion

    #region Auxiliares

    /// <summary>
    /// Display updates are posted to the synchronization context, while the stability checks run at
    /// once on the calling thread. This means the checks read ColetaIniciada and LitrosTeorico as
    /// they are at the time of the call.
    /// </summary>
    protected Task ProcessarLeituraFluxo(float litrosPorMinutoFiltrado, float litrosPorMinuto)
    {
        SynchronizationContext.Post(_ =>
        {
            LitrosAtuais = litrosPorMinutoFiltrado;

            // Real dose from unfiltered flow, speed and width; for example, 30 per minute at 18
            // km/h over 10 m gives 60·30·10/(18·10) = 100. Filtered flow below 0.01 counts as no
            // flow and a zero dose.
            DoseReal = LitrosAtuais < 0.01f
                ? 0f
                : (float)((60 * litrosPorMinuto * 10) / (VelocidadeSimulada * LarguraAplicacao));

            // Positive when the real dose is below theory; for example, 100 theoretical and 90
            // real give 10.
            ErroDaDose = ((DoseTeorica - DoseReal) / DoseTeorica) * 100;
        }, null);

        // Before collection, any out-of-band reading resets the timer, so the five seconds must
        // pass without a single reading leaving the band.
        if (!ColetaIniciada && !FluxometroEstaEstabilizado(litrosPorMinutoFiltrado, LitrosTeorico))
        {
            Debug.WriteLine("----->FluxometroEstaEstabilizado " + litrosPorMinutoFiltrado + " - " + LitrosTeorico);
            tempoEstavelFluxometro.Reset();
            return Task.CompletedTask;
        }

        else if (!ColetaIniciada && !FluxometroEstabilizouPorTempoSuficiente())
        {
            Debug.WriteLine("----->FluxometroEstabilizouPorTempoSuficiente");
            return Task.CompletedTask;
        }

        // After stability, each reading executes the start-collection popup until IniciarColeta
        // runs; from then on it adds to the running mean, for example 29.8 and 30.2 give 30.0.
        SynchronizationContext.Post(_ =>
                {
                    if (!ColetaIniciada)
                    {
                        ShowPopupIniciarColeta?.Execute(null);
                        return;
                    }

                    contadorEventos++;

                    this.litrosAcumulado += litrosPorMinutoFiltrado;

                    LitrosMedio = this.litrosAcumulado / this.contadorEventos;
                },
            null);

        return Task.CompletedTask;
    }

    /// <summary>
    /// H-bridge section valves use the even slots 0, 2 and 4 for products 0, 1 and 2; other indexes
    /// throw.
    /// </summary>
    private static IEnumerable<IdentidadeComponente> ObterTodasValvulasPonteH(
        IEnumerable<DispositivoControlandoComponenteSecao> secoes, int produto
    ) => produto switch
    {
        0 => secoes.Select(s => s.ComponenteTeorico0.IdentidadeComponente),
        1 => secoes.Select(s => s.ComponenteTeorico2.IdentidadeComponente),
        2 => secoes.Select(s => s.ComponenteTeorico4.IdentidadeComponente),

        _ => throw new ArgumentOutOfRangeException("produto", "Índice deve ser entre 1 e 3.")
    };

    /// <summary>
    /// Transistor section valves use the odd slots 1, 3 and 5 for products 0, 1 and 2; other
    /// indexes throw.
    /// </summary>
    private static IEnumerable<IdentidadeComponente> ObterTodasValvulasTransistor(
        IEnumerable<DispositivoControlandoComponenteSecao> secoes, int produto
    ) => produto switch
    {
        0 => secoes.Select(s => s.ComponenteTeorico1.IdentidadeComponente),
        1 => secoes.Select(s => s.ComponenteTeorico3.IdentidadeComponente),
        2 => secoes.Select(s => s.ComponenteTeorico5.IdentidadeComponente),

        _ => throw new ArgumentOutOfRangeException("produto", "Índice deve ser entre 1 e 3.")
    };

    /// <summary>
    /// The main flow controller uses slots 1, 3 and 5 of the controlling device for products 0, 1
    /// and 2.
    /// </summary>
    private static IdentidadeComponente ObterControladorFluxoPrincipal(
        DispositivoControlandoComponente dispositivoControlando,
        int produto
    ) => produto switch
    {
        0 => dispositivoControlando.ComponenteTeorico1.IdentidadeComponente,
        1 => dispositivoControlando.ComponenteTeorico3.IdentidadeComponente,
        2 => dispositivoControlando.ComponenteTeorico5.IdentidadeComponente,

        _ => throw new ArgumentOutOfRangeException("produto", "Índice deve ser entre 1 e 3.")
    };

    /// <summary>
    /// The general valve uses slots 2, 4 and 6 of the controlling device for products 0, 1 and 2.
    /// </summary>
    private static IdentidadeComponente ObterControladorValvulaGeral(
        DispositivoControlandoComponente dispositivoControlando,
        int produto
    ) => produto switch
    {
        0 => dispositivoControlando.ComponenteTeorico2.IdentidadeComponente,
        1 => dispositivoControlando.ComponenteTeorico4.IdentidadeComponente,
        2 => dispositivoControlando.ComponenteTeorico6.IdentidadeComponente,

        _ => throw new ArgumentOutOfRangeException("produto", "Índice deve ser entre 1 e 3.")
    };

    /// <summary>
    /// Both states send 100 with the two boolean flags swapped between on and off.
    /// </summary>
    internal static ComandoSaidaPonteH CriarComandoPonteH(bool ligado) => ligado
        ? new ComandoSaidaPonteH(100f, true, false)
        : new ComandoSaidaPonteH(100f, false, true);

    /// <summary>
    /// Sends the H-bridge command to the given component on the controlling device and returns the
    /// resulting warnings.
    /// </summary>
    private Task<AvisosSaidaPonteH> ComandarPonteH(IdentidadeComponente? identidade, ComandoSaidaPonteH comando) =>
        Bus.Send(new AlterarComandoSaidaPonteH(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo,
            identidade, comando));

    /// <summary>
    /// On sends 100 and off sends 0.
    /// </summary>
    internal static ComandoSaidaTransistor CriarComandoTransistor(bool ligado) =>
        new(ligado ? 100 : 0);

    private Task<AvisosSaidaTransistor> ComandarTransistor(IdentidadeComponente? identidade, ComandoSaidaTransistor comando) =>
        Bus.Send(new AlterarComandoSaidaTransistor(
            ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidade, comando));

    /// <summary>
    /// A section counts as H-bridge when any of its even slots 0, 2 or 4 has an identity.
    /// </summary>
    private static bool UsaPonteH(DispositivoControlandoComponenteSecao secao)
        => secao.ComponenteTeorico0.IdentidadeComponente is not null ||
           secao.ComponenteTeorico2.IdentidadeComponente is not null ||
           secao.ComponenteTeorico4.IdentidadeComponente is not null;

    /// <summary>
    /// Stable means within 0.3 of theory, exclusive; for example, a theoretical 30 accepts readings
    /// strictly between 29.7 and 30.3.
    /// </summary>
    private static bool FluxometroEstaEstabilizado(float litrosPorMinuto, float litrosTeorico) =>
        Math.Abs(litrosPorMinuto - litrosTeorico) < 0.3f;
    #endregion

    #region Inicialização e Acionamento do Teste

    /// <summary>
    /// Adds one, two or three product names by controller type, falling back to default labels when
    /// a name is null. Produtos[0] needs at least one entry, so a type outside these cases leaves
    /// the list empty and the indexing throws.
    /// </summary>
    private void CarregarProdutos(IdentidadeTipoControladorPulverizacao identidadeControlador)
    {
        Validation.Requires.NotNull(ModeloControlador, nameof(ModeloControlador));

        this.Produtos.Clear();

        switch (identidadeControlador)
        {
            case IdentidadeTipoControladorPulverizacao.BicosTransistorUmProdutoPosicional:
            case IdentidadeTipoControladorPulverizacao.BicosTransistorUmProdutoIncremental:
            case IdentidadeTipoControladorPulverizacao.ValvulaUnicaUmProduto:
                this.Produtos.Add(ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1);
                break;

            case IdentidadeTipoControladorPulverizacao.BicosTransistorDoisProdutosPosicional:
            case IdentidadeTipoControladorPulverizacao.BicosTransistorDoisProdutosIncremental:
                this.Produtos.Add(ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1);
                this.Produtos.Add(ModeloControlador.Parametros.NomeProdutoP2 ?? StringsLiquido.Produto2);
                break;

            case IdentidadeTipoControladorPulverizacao.BicosTransistorPosicional:
            case IdentidadeTipoControladorPulverizacao.BicosTransistorIncremental:
                this.Produtos.Add(ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1);
                this.Produtos.Add(ModeloControlador.Parametros.NomeProdutoP2 ?? StringsLiquido.Produto2);
                this.Produtos.Add(ModeloControlador.Parametros.NomeProdutoP3 ?? StringsLiquido.Produto3);
                break;
        }

        this.ProdutoSelecionado = this.Produtos[0];
    }

    /// <summary>
    /// Starts only when not already running. It resets readings, rejects a non-positive dose or
    /// speed, and stores the expected total volume. It starts the flow controller before opening
    /// the valves; a failed start leaves selection enabled and valves untouched.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
    private async Task IniciarTeste()
    {
        // se o teste ja estiver iniciado
        if (TesteIniciado) return;

        // variaveis iniciais
        TesteIniciado = false;
        ColetaIniciada = false;
        // Also sets the state to NaoInicializado and re-enables selection, so a rejected start
        // leaves the screen reset.
        LimparColetas();

        // se nao tiver um resultado teorico
        if (DoseTeorica <= 0)
        {
            await MessageDialog.ShowAsync(StringsLiquido.InformeDoseTeorica, "Erro", EventLevel.Warning,
                MessageDialogResult.Ok).WithSync();
            return;
        }

        // se nao tiver uma velocidade simulada
        if (VelocidadeSimulada <= 0)
        {
            await MessageDialog.ShowAsync(StringsLiquido.InformeVelocidadeSimulada, "Erro", EventLevel.Warning,
                MessageDialogResult.Ok).WithSync();
            return;
        }

        // litros teorico
        this.LitrosTotalTeorico = LitrosTeorico * (TempoTeste / 60f);

        // acionar o controlador de fluxo
        var comandoExecutado = await EnviarComandoControladorFluxo(false).WithSync();
        // On failure the message includes the controller identity and the theoretical flow.
        if (!comandoExecutado)
        {
            await MessageDialog.ShowAsync("Erro Iniciando Teste Controlador Fluxo \nID: " +
                IdentidadeControladorFluxoPrincipal?.ToString() + "\nlitros: " + LitrosTeorico, "Erro",
                EventLevel.Warning, MessageDialogResult.Ok).WithSync();
            return;
        }

        // Selection is locked and the test is marked started only after the flow controller
        // accepts the start.
        this.SelecaoProdutoHabilitado = false;
        TesteIniciado = true;

        // Valves open only after the test is marked started; the state then moves to
        // Estabilizando, while readings wait for the five-second stable period.
        await AlterarStatusValvulas(true).WithSync();

        this.EstadoCalibracao = EstadoCalibracao.Estabilizando;
    }

    /// <summary>
    /// Takes one of three paths. A test that never started only re-enables selection. A running
    /// test without collection is aborted and reset. A test that was collecting is finished, with
    /// its results kept for saving.
    /// </summary>
    private async Task PararTeste()
    {
        // se nao tiver o teste iniciado
        if (!TesteIniciado)
        {
            this.SelecaoProdutoHabilitado = true;
            return;
        }

        // se o teste estiver iniciado e a coleta nao iniciada e o usuario pedir para parar
        if (TesteIniciado && !ColetaIniciada)
        {
            // If the abort stop fails, the valves stay open and nothing is reset, so the user can
            // try the stop again.
            var comandoPararInterrompido = await EnviarComandoControladorFluxo(true).WithSync();

            if (!comandoPararInterrompido)
            {
                await MessageDialog.ShowAsync("Erro parar teste Controlador Fluxo \nID: " +
                    IdentidadeControladorFluxoPrincipal?.ToString() + "\nlitros: " + LitrosTeorico, "Erro",
                    EventLevel.Warning, MessageDialogResult.Ok).WithSync();
                return;
            }

            // Valves close after the flow controller has stopped, and then the readings and state
            // are reset.
            await AlterarStatusValvulas(false).WithSync();

            LimparColetas();

            this.SelecaoProdutoHabilitado = true;

            return;
        }

        // o teste foi concluido
        // Readings stop counting before the flow is stopped; a failed stop leaves the test running,
        // so a later stop tries again.
        TesteIniciado = false;

        var comandoParar = await EnviarComandoControladorFluxo(true).WithSync();

        if (!comandoParar)
        {
            // Restores the started flag so the failed stop can be repeated.
            TesteIniciado = true;
            await MessageDialog.ShowAsync("Erro parar teste Controlador Fluxo \nID: " +
                IdentidadeControladorFluxoPrincipal?.ToString() + "\nlitros: " + LitrosTeorico, "Erro",
                EventLevel.Warning, MessageDialogResult.Ok).WithSync();
            return;
        }

        this.EstadoCalibracao = EstadoCalibracao.Finalizado;
        // ColetaIniciada stays true after a finish, and TesteCompletado arms the unsaved warning
        // in TaskComandoVoltar.
        ColetaIniciada = true;
        TesteCompletado = true;

        await AlterarStatusValvulas(false).WithSync();

        // Live readings are zeroed, while LitrosMedio and the samples are kept for the save.
        this.DoseReal = 0;

        this.LitrosAtuais = 0;
    }

    /// <summary>
    /// Switches ProcessarLeituraFluxo from stability checking to accumulation and stamps the start
    /// time used for the saved duration.
    /// </summary>
    private void IniciarColeta()
    {
        ColetaIniciada = true;
        EstadoCalibracao = EstadoCalibracao.Coletando;
        this.inicioCalibracao = DateTime.Now;
    }
    #endregion

    #region Acionamento das Válvulas

    /// <summary>
    /// Picks H-bridge or transistor commands from the first section alone, so SecoesComponente must
    /// contain at least one section.
    /// </summary>
    private Task AlterarStatusValvulas(bool status) => UsaPonteH(ModeloControlador.DispositivoControlando.SecoesComponente[0])
        ? AlterarStatusValvulasPonteH(status)
        : AlterarStatusValvulasTransistor(status);

    /// <summary>
    /// Sends the general valve first, then each section valve one after another, awaiting each
    /// command before the next.
    /// </summary>
    private async Task AlterarStatusValvulasPonteH(bool status)
    {
        var statusInvertido = this.inverterValvulaGeral ? !status : status;

        await ComandarPonteH(IdentidadeValvulaGeral,
                CriarComandoPonteH(statusInvertido))
            .WithSync();

        foreach (var valvula in IdentidadeValvulas)
        {
            await ComandarPonteH(valvula,
                    CriarComandoPonteH(status))
                .WithSync();
        }
    }

    /// <summary>
    /// Same order as the H-bridge path: the general valve first, then each section valve in turn,
    /// awaiting each command.
    /// </summary>
    private async Task AlterarStatusValvulasTransistor(bool status)
    {
        var statusInvertido = this.inverterValvulaGeral ? !status : status;

        await ComandarTransistor(IdentidadeValvulaGeral,
                CriarComandoTransistor(statusInvertido))
            .WithSync();

        foreach (var valvula in IdentidadeValvulas)
        {
            await ComandarTransistor(valvula,
                    CriarComandoTransistor(status))
                .WithSync();
        }
    }

    /// <summary>
    /// Full reset used by start, abort, a rejected save and a successful save. It leaves
    /// ColetaIniciada and PulsosAtuais unchanged.
    /// </summary>
    private void LimparColetas()
    {
        DoseReal = 0;
        LitrosAtuais = 0;
        LitrosMedio = 0;
        LitrosTotalTeorico = 0;
        NovoPulsos = 0;
        MediaColetas = 0;
        this.contadorEventos = 0;
        this.litrosAcumulado = 0f;
        Coletas.Clear();
        EstadoCalibracao = EstadoCalibracao.NaoInicializado;
        TesteCompletado = false;
        TesteIniciado = false;
        SelecaoProdutoHabilitado = true;
    }
    #endregion

    /// <summary>
    /// Retorna se o fluxômetro teve uma leitura estável por tempo suficiente
    /// em relação a vazão teórica do veneno selecionado
    /// </summary>
    private bool FluxometroEstabilizouPorTempoSuficiente()
    {
        // Starts timing only on the first in-band reading after a reset, so elapsed time keeps
        // growing across calls until ProcessarLeituraFluxo resets it.
        if (!tempoEstavelFluxometro.IsRunning)
            tempoEstavelFluxometro.Restart();

        return tempoEstavelFluxometro.Elapsed >= TimeSpan.FromSeconds(5);
    }

    #region Eventos de Propriedades

    ///<summary>
    /// Executa quando VelocidadeSimulada altera
    /// </summary>
    private void OnVelocidadeSimuladaChanged()
    {
        // Converts km/h to m/s, for example 36 becomes 10, and notifies LitrosTeorico, which
        // depends on this value.
        this.velocidadeMs = (VelocidadeSimulada * 1000f) / 3600f;
        this.OnPropertyChanged(nameof(LitrosTeorico));
    }

    /// <summary>
    /// Executa quando ProdutoSelecionado altera
    /// </summary>
    private void OnProdutoSelecionadoChanged()
    {
        // Reloads the base calibration data for every selection change, including the first
        // selection made by CarregarProdutos.
        ObterDadosCalibracaoBase();

        // The start loads the first product's stored settings itself; a product chosen afterwards
        // loads its own, so its pulses and settings are not another product's.
        if (this.dadosEspecificosCarregados)
            this.ObterDadosEspecificos().Forget();
    }

    /// <summary>
    /// Executa quando MlColetado altera
    /// </summary>
    private void OnMlColetadoChanged()
    {
        // Ignores a null, zero or negative amount, leaving the add-sample and completed flags as
        // they were.
        if (this.MlColetado is null or <= 0)
        {
            return;
        }

        if (this.MlColetado is not null)
        {
            // A positive amount enables adding the sample and marks the test completed, which arms
            // the unsaved warning on back navigation.
            this.AdicionarColetaHabilitar = true;
        }
        else
        {
            this.AdicionarColetaHabilitar = false;
        }

        this.TesteCompletado = true;
    }

    #endregion
}
