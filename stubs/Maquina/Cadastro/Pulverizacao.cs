// Stand-in for the maker's machine registry (Solribex.Maquina.Cadastro), which is not available:
// the spraying ("pulverização") application — controller types, sensors (up to three products),
// targets, indicators, parameters and the identities of its alarms and sensors.
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Sensores;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.Sensores.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho.Dados;

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador
{
    /// <summary>
    /// The liquid controller types. The screens name them in different words, so each type has
    /// several names with one value; 8 to 11 have no controller.
    /// </summary>
    public enum IdentidadeTipoControladorPulverizacao
    {
        LiquidoProduto1Incremental = 1,
        COM_CONTROLE_VALVULA_PROPORCIONAL_SENSOR_FLUXO = 1,
        Manual = 1,
        DoisRetornos = 1,
        ControladorIncrementalPulverizacao1Produto = 1,
        BicosTransistorUmProdutoIncremental = 1,
        FluxoIncremental = 1,

        LiquidoProduto2Incremental = 2,
        FLUIDO_A = 2,
        ManualFluxoDuplo = 2,
        RetornosTriploIndependente = 2,
        ControladorIncrementalPulverizacao2Produtos = 2,
        BicosTransistorDoisProdutosIncremental = 2,
        TanquePulverizacaoFluxoIncremental = 2,
        Pulverizacao2Frentes = 2,

        LiquidoProduto3Incremental = 3,
        FLUIDO_B = 3,
        ManualTresProdutos = 3,
        RetornosTriploLigado = 3,
        ControladorIncrementalPulverizacao3Produtos = 3,
        BicosTransistorIncremental = 3,
        RetornoPulverizacaoFluxoIncremental = 3,
        Pulverizacao2FrentesSimplicado = 3,

        LiquidoProduto1Posicional = 4,
        SEM_CONTROLE = 4,
        AplicacaoFracionada = 4,
        RetornosTriplo = 4,
        ControladorPosicionalPulverizacao1Produto = 4,
        BicosTransistorUmProdutoPosicional = 4,
        ControladorPulverizacaoPosicional = 4,

        LiquidoProduto2Posicional = 5,
        MECANICO = 5,
        DuplaFluxoDuplo = 5,
        RetornosTriploMetrologico = 5,
        ControladorPosicionalPulverizacao2Produtos = 5,
        BicosTransistorDoisProdutosPosicional = 5,
        ControladorPulverizacaoRodas = 5,
        Triplo = 5,

        LiquidoProduto3Posicional = 6,
        POSICIONAL = 6,
        DuplaTresProdutos = 6,
        RetornosTriploLigadoMetrologico = 6,
        ControladorPosicionalPulverizacao3Produtos = 6,
        BicosTransistorPosicional = 6,
        ControladorPulverizacaoEsteira = 6,
        Quadruplo = 6,

        LiquidoIsobus = 7,
        Dupla = 7,
        ValvulaUnicaUmProduto = 7,

        TriploGigante = 8,
        QuadruploGigante = 9,
        Pulverizacao3Frentes = 10,
        Pulverizacao3FrentesSimplicado = 11,
    }

    public static class ServicoTipoControladorPulverizacao
    {
        public static IdentidadeTipoControlador TipoControlador(IdentidadeTipoControladorPulverizacao tipo) => new((int)tipo);
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Sensores
{
    /// <summary>Sensor values of the sprayer (the whole boom, or one section); doses in L/ha, flows in L/min, pressures in bar.</summary>
    public sealed class SensoresPulverizacao : SensoresBase
    {
        public float? DoseTeoricaP1 { get; set; } = 0f;
        public float? DoseTeoricaP2 { get; set; } = 0f;
        public float? DoseTeoricaP3 { get; set; } = 0f;
        public float? DoseRealP1 { get; set; } = 0f;
        public float? DoseRealP2 { get; set; } = 0f;
        public float? DoseRealP3 { get; set; } = 0f;
        public float? ErroDaDoseP1 { get; set; } = 0f;
        public float? ErroDaDoseP2 { get; set; } = 0f;
        public float? ErroDaDoseP3 { get; set; } = 0f;
        public float? VazaoLpmP1 { get; set; } = 0f;
        public float? VazaoLpmP2 { get; set; } = 0f;
        public float? VazaoLpmP3 { get; set; } = 0f;
        public float? PressaoBarP1 { get; set; } = 0f;
        public float? PressaoBarP2 { get; set; } = 0f;
        public float? PressaoBarP3 { get; set; } = 0f;
    }

    /// <summary>The same sensors, averaged.</summary>
    public sealed class MediaSensorPulverizacao : MediaSensoresBase
    {
        public MediaSensor DoseTeoricaP1 { get; } = new();
        public MediaSensor DoseTeoricaP2 { get; } = new();
        public MediaSensor DoseTeoricaP3 { get; } = new();
        public MediaSensor DoseRealP1 { get; } = new();
        public MediaSensor DoseRealP2 { get; } = new();
        public MediaSensor DoseRealP3 { get; } = new();
        public MediaSensor ErroDaDoseP1 { get; } = new();
        public MediaSensor ErroDaDoseP2 { get; } = new();
        public MediaSensor ErroDaDoseP3 { get; } = new();
        public MediaSensor VazaoLpmP1 { get; } = new();
        public MediaSensor VazaoLpmP2 { get; } = new();
        public MediaSensor VazaoLpmP3 { get; } = new();
        public MediaSensor PressaoBarP1 { get; } = new();
        public MediaSensor PressaoBarP2 { get; } = new();
        public MediaSensor PressaoBarP3 { get; } = new();
    }

    /// <summary>
    /// Targets: the dose error of each product is accepted within ±10 % by default; the dose targets
    /// (L/ha) start unset (0), the doses being given by the model's command.
    /// </summary>
    public sealed class MetasSensorPulverizacao
    {
        public MetaSensor DoseTeoricaP1 { get; } = new();
        public MetaSensor DoseTeoricaP2 { get; } = new();
        public MetaSensor DoseTeoricaP3 { get; } = new();
        public MetaSensor ErroDaDoseP1 { get; } = new() { Meta = 0f, Desvio = 10f };
        public MetaSensor ErroDaDoseP2 { get; } = new() { Meta = 0f, Desvio = 10f };
        public MetaSensor ErroDaDoseP3 { get; } = new() { Meta = 0f, Desvio = 10f };
    }

    public static class FabricaIdentidadeSensorPulverizacao
    {
        public static readonly IdentidadeSensor ErroDaDoseP1 = new(nameof(ErroDaDoseP1));
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Alarmes
{
    public static class FabricaIdentidadeAlarmePulverizacao
    {
        public static readonly IdentidadeAlarme SistemaAbastecido = new(1);
        public static readonly IdentidadeAlarme PerdaSinalGps = new(2);
        public static readonly IdentidadeAlarme MudaSolucaoGps = new(3);
        public static readonly IdentidadeAlarme CapacidadeDoTanque = new(4);
        public static readonly IdentidadeAlarme VazaoMaxima = new(5);
        public static readonly IdentidadeAlarme VazaoMinima = new(6);
        public static readonly IdentidadeAlarme FluxoParado = new(7);
        public static readonly IdentidadeAlarme ValvulaNaoFecha = new(8);
        public static readonly IdentidadeAlarme DoseForaDaMeta = new(9);
        public static readonly IdentidadeAlarme ValvulaSemComunicacao = new(10);
        public static readonly IdentidadeAlarme SistemaCalibrado = new(11);
    }

    /// <summary>Alarm targets of the sprayer (none are set by the code yet).</summary>
    public sealed class MetasAlarmePulverizacao
    {
    }

    /// <summary>Alarm averages of the sprayer (none are kept by the code yet).</summary>
    public sealed class MediaAlarmePulverizacao
    {
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Indicadores
{
    /// <summary>
    /// Indicators of the sprayer: tank levels and totals in litres (a null level is unknown), area
    /// in hectares, times in seconds, yields in ha/h, quality in percent of the time worked.
    /// </summary>
    public sealed class IndicadoresPulverizacao
    {
        public float? NivelTanqueP1 { get; set; }
        public float? NivelTanqueP2 { get; set; }
        public float? NivelTanqueP3 { get; set; }
        public float TotalAplicadoP1 { get; set; }
        public float TotalAplicadoP2 { get; set; }
        public float TotalAplicadoP3 { get; set; }
        public float AreaTrabalhada { get; set; }
        public float PorcentagemQualidade { get; set; }
        public float TempoTrabalhado { get; set; }
        public float TempoTranslado { get; set; }
        public float TempoParado { get; set; }
        public float RendimentoQualidade { get; set; }
        public float RendimentoTrabalhado { get; set; }
        public float RendimentoTotal { get; set; }
    }

    /// <summary>Indicator targets of the sprayer (none are set by the code yet).</summary>
    public sealed class MetasIndicadorPulverizacao
    {
    }

    /// <summary>Indicator averages of the sprayer (none are kept by the code yet).</summary>
    public sealed class MediaIndicadorPulverizacao
    {
    }

    public static class ServicoIndicadorPulverizacao
    {
        /// <summary>The indicators as the named values a work session stores.</summary>
        public static ColecaoValorIndicador ObterColecao(IndicadoresPulverizacao i) =>
        [
            new(nameof(i.NivelTanqueP1), i.NivelTanqueP1),
            new(nameof(i.NivelTanqueP2), i.NivelTanqueP2),
            new(nameof(i.NivelTanqueP3), i.NivelTanqueP3),
            new(nameof(i.TotalAplicadoP1), i.TotalAplicadoP1),
            new(nameof(i.TotalAplicadoP2), i.TotalAplicadoP2),
            new(nameof(i.TotalAplicadoP3), i.TotalAplicadoP3),
            new(nameof(i.AreaTrabalhada), i.AreaTrabalhada),
            new(nameof(i.PorcentagemQualidade), i.PorcentagemQualidade),
            new(nameof(i.TempoTrabalhado), i.TempoTrabalhado),
            new(nameof(i.TempoTranslado), i.TempoTranslado),
            new(nameof(i.TempoParado), i.TempoParado),
            new(nameof(i.RendimentoQualidade), i.RendimentoQualidade),
            new(nameof(i.RendimentoTrabalhado), i.RendimentoTrabalhado),
            new(nameof(i.RendimentoTotal), i.RendimentoTotal),
        ];
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposAplicacao
{
    /// <summary>
    /// Parameters of the sprayer: flow limits in L/min (a maximum of 0 is no limit), tank capacity
    /// in litres and its alarm level in percent, calibrated return and inverted main valve, product
    /// names (null until named), nozzle count, valve opening time in seconds, the simulated speed in
    /// km/h (null until set) and whether section valves are driven by transistor outputs rather than
    /// H-bridges.
    /// </summary>
    public sealed class ParametroTipoAplicacaoPulverizacao : ParametrosBase
    {
        public float? VazaoMinimoP1 { get; set; } = 0f;
        public float? VazaoMinimoP2 { get; set; } = 0f;
        public float? VazaoMinimoP3 { get; set; } = 0f;
        public float? VazaoMaximoP1 { get; set; } = 0f;
        public float? VazaoMaximoP2 { get; set; } = 0f;
        public float? VazaoMaximoP3 { get; set; } = 0f;
        public float? TanqueP1 { get; set; } = 0f;
        public float? TanqueP2 { get; set; } = 0f;
        public float? TanqueP3 { get; set; } = 0f;
        public float? PorcentagemNivelTanqueP1 { get; set; } = 0f;
        public float? PorcentagemNivelTanqueP2 { get; set; } = 0f;
        public float? PorcentagemNivelTanqueP3 { get; set; } = 0f;
        public bool? RetornoCalibradoP1 { get; set; } = false;
        public bool? RetornoCalibradoP2 { get; set; } = false;
        public bool? RetornoCalibradoP3 { get; set; } = false;
        public bool? InverterValvulaP1 { get; set; } = false;
        public bool? InverterValvulaP2 { get; set; } = false;
        public bool? InverterValvulaP3 { get; set; } = false;
        public string NomeProdutoP1 { get; set; }
        public string NomeProdutoP2 { get; set; }
        public string NomeProdutoP3 { get; set; }
        public float? QuantidadeDeBicosP1 { get; set; } = 0f;
        public float? QuantidadeDeBicosP2 { get; set; } = 0f;
        public float? QuantidadeDeBicosP3 { get; set; } = 0f;
        public float? TempoAberturaValvulaP1 { get; set; } = 0f;
        public float? TempoAberturaValvulaP2 { get; set; } = 0f;
        public float? TempoAberturaValvulaP3 { get; set; } = 0f;
        public float? VelocidadeSimulada { get; set; }
        public bool? PreferenciaTransistor { get; set; } = false;
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Parametros { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Calibracao { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Secoes { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.Sensores.Repositorio { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposAplicacao.Repositorio { internal static class NamespaceMarker { } }
