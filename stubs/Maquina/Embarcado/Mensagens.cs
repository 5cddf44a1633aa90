// Stand-in for the messages of the machine's embedded electronics (Solribex.Maquina.Embarcado),
// which are not available: the components of a microcontroller (position sensor, flow controllers
// positional and incremental, H-bridge and transistor outputs), their commands, settings and
// status, the stored ("teórico") settings of a device's component slots, and the requests and
// events on the Bus that read, configure and command them. MicrocontroladorSimulado answers them.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloPosicao.SensoresPosicao.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Mathematics.Model.Dimensions;

// Every Avisos* enum: success is one value under every name callers compare with; failures differ.

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloVersao.Requisicoes
{
    /// <summary>The microcontrollers connected, with their firmware version.</summary>
    public sealed record ObterMicrocontroladores(IdentidadeDispositivo Solicitante) : IRequest<Microcontrolador[]>;
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloPosicao.SensoresPosicao.Dados
{
    public enum AvisosSensorPosicao { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, ComponenteNaoEncontrado = 1, MicrocontroladorNaoEncontrado = 2 }

    /// <summary>Preciso: the sensor reports its precise (corrected) solution.</summary>
    public sealed record ConfiguracaoSensorPosicao(bool Preciso);

    public sealed class SensorPosicao(IdentidadeComponente identidade, ConfiguracaoSensorPosicao configuracao)
    {
        public IdentidadeComponente Identidade { get; } = identidade;

        public ConfiguracaoSensorPosicao Configuracao { get; set; } = configuracao;
    }
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloPosicao.SensoresPosicao
{
    public sealed record ObterSensoresPosicao(IdentidadeDispositivo Solicitante, IdentidadeMicrocontrolador Microcontrolador) : IRequest<Result<SensorPosicao[], AvisosSensorPosicao>>;

    public sealed record ObterSensorPosicao(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<SensorPosicao, AvisosSensorPosicao>>;

    public sealed record ConfigurarSensorPosicao(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ConfiguracaoSensorPosicao Configuracao) : IRequest<AvisosSensorPosicao>;
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH.Dados
{
    public enum AvisosSaidaPonteH { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, ComponenteNaoEncontrado = 1, ValorInvalido = 2 }

    /// <summary>Power in percent and direction; both directions off is the resting state.</summary>
    public sealed record ComandoSaidaPonteH(float Potencia, bool Horario, bool AntiHorario);

    /// <summary>Power range of each direction, in percent, and the longest drive in seconds.</summary>
    public sealed record ConfiguracaoSaidaPonteH(float PotenciaMinimaHorario, float PotenciaMaximaHorario, float PotenciaMinimaAntiHorario, float PotenciaMaximaAntiHorario, float TempoLimite);

    public sealed class SaidaPonteH(IdentidadeComponente identidade, ComandoSaidaPonteH comando, ConfiguracaoSaidaPonteH configuracao)
    {
        public IdentidadeComponente Identidade { get; } = identidade;

        public ComandoSaidaPonteH Comando { get; set; } = comando;

        public ConfiguracaoSaidaPonteH Configuracao { get; set; } = configuracao;
    }
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasPonteH
{
    public sealed record ObterTodasSaidasPonteH(IdentidadeDispositivo Solicitante) : IRequest<Result<SaidaPonteH[], AvisosSaidaPonteH>>;

    public sealed record ObterSaidaPonteH(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<SaidaPonteH, AvisosSaidaPonteH>>;

    public sealed record AlterarComandoSaidaPonteH(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ComandoSaidaPonteH Comando) : IRequest<AvisosSaidaPonteH>;

    public sealed record ConfigurarSaidaPonteH(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ConfiguracaoSaidaPonteH Configuracao) : IRequest<AvisosSaidaPonteH>;
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor.Dados
{
    public enum AvisosSaidaTransistor { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, ComponenteNaoEncontrado = 1, ValorInvalido = 2 }

    /// <summary>Power in percent, 0 is off.</summary>
    public sealed record ComandoSaidaTransistor(float Potencia);

    /// <summary>Power range in percent and the longest drive in seconds.</summary>
    public sealed record ConfiguracaoSaidaTransistor(float PotenciaMinima, float PotenciaMaxima, float TempoLimite);

    public sealed class SaidaTransistor(IdentidadeComponente identidade, ComandoSaidaTransistor comando, ConfiguracaoSaidaTransistor configuracao)
    {
        public IdentidadeComponente Identidade { get; } = identidade;

        public ComandoSaidaTransistor Comando { get; set; } = comando;

        public ConfiguracaoSaidaTransistor Configuracao { get; set; } = configuracao;
    }
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloBasico.SaidasTransistor
{
    public sealed record ObterTodasSaidasTransistor(IdentidadeDispositivo Solicitante) : IRequest<Result<SaidaTransistor[], AvisosSaidaTransistor>>;

    public sealed record ObterSaidaTransistor(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<SaidaTransistor, AvisosSaidaTransistor>>;

    public sealed record AlterarComandoSaidaTransistor(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ComandoSaidaTransistor Comando) : IRequest<AvisosSaidaTransistor>;

    public sealed record ConfigurarSaidaTransistor(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ConfiguracaoSaidaTransistor Configuracao) : IRequest<AvisosSaidaTransistor>;
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados
{
    public enum AvisosControladorFluxoIncremental { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, ComponenteNaoEncontrado = 1, ValorInvalido = 2, MicrocontroladorNaoEncontrado = 3 }

    /// <summary>Parar closes the valve; Manter holds it where it is.</summary>
    public enum TipoComandoControladorFluxoIncremental { Parar, LitrosPorMinuto, Potencia, Manter }

    /// <summary>A command to an incremental flow controller: stop, a flow to hold, a valve power, or hold.</summary>
    public sealed class ComandoControladorFluxoIncremental
    {
        public ComandoControladorFluxoIncremental() => TipoComando = TipoComandoControladorFluxoIncremental.Parar;

        public ComandoControladorFluxoIncremental(float litrosPorMinuto)
        {
            TipoComando = TipoComandoControladorFluxoIncremental.LitrosPorMinuto;
            LitrosPorMinuto = litrosPorMinuto;
        }

        /// <summary>Drives the valve at a power of -100 % (closing) to 100 % (opening).</summary>
        public ComandoControladorFluxoIncremental(Percent potencia)
        {
            TipoComando = TipoComandoControladorFluxoIncremental.Potencia;
            Potencia = potencia;
        }

        /// <summary>True holds the valve where it is; false stops.</summary>
        public ComandoControladorFluxoIncremental(bool manter) =>
            TipoComando = manter ? TipoComandoControladorFluxoIncremental.Manter : TipoComandoControladorFluxoIncremental.Parar;

        public TipoComandoControladorFluxoIncremental TipoComando { get; }

        public float LitrosPorMinuto { get; }

        public Percent Potencia { get; }

        public override string ToString() => TipoComando switch
        {
            TipoComandoControladorFluxoIncremental.LitrosPorMinuto => $"{LitrosPorMinuto} L/min",
            TipoComandoControladorFluxoIncremental.Potencia => $"{Potencia}",
            _ => TipoComando.ToString(),
        };
    }

    /// <summary>
    /// The settings of an incremental flow controller: the set-point range it holds (L/min), the
    /// range of the valve's duty cycle (%) and the flowmeter constant (pulses per litre). Each change
    /// is notified; a copy (Clone) carries the values and not the subscribers.
    /// </summary>
    public sealed class ConfiguracaoControladorFluxoIncremental : INotifyPropertyChanged
    {
        private float lpmSetPointMax;
        private float lpmSetPointMin;
        private float dutyMin;
        private float dutyMax;
        private float flowmeterK;

        /// <summary>Every setting 0.</summary>
        public ConfiguracaoControladorFluxoIncremental()
        {
        }

        public ConfiguracaoControladorFluxoIncremental(float lpmSetPointMax, float lpmSetPointMin)
        {
            LpmSetPointMax = lpmSetPointMax;
            LpmSetPointMin = lpmSetPointMin;
        }

        private ConfiguracaoControladorFluxoIncremental(ConfiguracaoControladorFluxoIncremental original)
        {
            lpmSetPointMax = original.lpmSetPointMax;
            lpmSetPointMin = original.lpmSetPointMin;
            dutyMin = original.dutyMin;
            dutyMax = original.dutyMax;
            flowmeterK = original.flowmeterK;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public float LpmSetPointMax { get => lpmSetPointMax; set => Alterar(ref lpmSetPointMax, value); }

        public float LpmSetPointMin { get => lpmSetPointMin; set => Alterar(ref lpmSetPointMin, value); }

        public float DutyMin { get => dutyMin; set => Alterar(ref dutyMin, value); }

        public float DutyMax { get => dutyMax; set => Alterar(ref dutyMax, value); }

        public float FlowmeterK { get => flowmeterK; set => Alterar(ref flowmeterK, value); }

        public ConfiguracaoControladorFluxoIncremental Clone() => new(this);

        private void Alterar(ref float campo, float valor, [CallerMemberName] string propriedade = null)
        {
            if (campo == valor) return;
            campo = valor;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
        }
    }

    /// <summary>
    /// The flow the controller's flowmeter reads, and the same reading filtered (the mean of the
    /// latest readings; the reading itself unless given).
    /// </summary>
    public sealed record StatusControladorFluxoIncremental(float LitrosPorMinuto)
    {
        public float LitrosPorMinutoFiltrado { get; init; } = LitrosPorMinuto;
    }

    public sealed class ControladorFluxoIncremental(IdentidadeComponente identidade, ComandoControladorFluxoIncremental comando, ConfiguracaoControladorFluxoIncremental configuracao)
    {
        public IdentidadeComponente Identidade { get; } = identidade;

        public ComandoControladorFluxoIncremental Comando { get; set; } = comando;

        public ConfiguracaoControladorFluxoIncremental Configuracao { get; set; } = configuracao;
    }
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental
{
    public sealed record ObterTodosControladoresFluxoIncremental(IdentidadeDispositivo Solicitante, IdentidadeMicrocontrolador Microcontrolador) : IRequest<Result<ControladorFluxoIncremental[], AvisosControladorFluxoIncremental>>;

    /// <summary>
    /// Reads a controller. IncluirConfiguracao (true unless asked otherwise) asks for its settings,
    /// which the reply leaves null otherwise. There is no calibration table, so incluirTabela is not kept.
    /// </summary>
    public sealed record ObterControladorFluxoIncremental(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<ControladorFluxoIncremental, AvisosControladorFluxoIncremental>>
    {
        public ObterControladorFluxoIncremental(IdentidadeDispositivo dispositivo, IdentidadeComponente identidadeComponente, bool incluirConfiguracao, bool incluirTabela = false)
            : this(dispositivo, identidadeComponente)
        {
            IncluirConfiguracao = incluirConfiguracao;
        }

        public bool IncluirConfiguracao { get; init; } = true;
    }

    public sealed record AlterarComandoControladorFluxoIncremental(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ComandoControladorFluxoIncremental Comando) : IRequest<AvisosControladorFluxoIncremental>;

    public sealed record ConfigurarControladorFluxoIncremental(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ConfiguracaoControladorFluxoIncremental Configuracao) : IRequest<AvisosControladorFluxoIncremental>;
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Eventos
{
    public sealed record ComandoControladorFluxoIncrementalAlterado(IdentidadeComponente IdentidadeComponente, ComandoControladorFluxoIncremental ComandoControladorFluxoIncremental);

    public sealed record ConfiguracaoControladorFluxoIncrementalAlterado(IdentidadeComponente IdentidadeComponente, ConfiguracaoControladorFluxoIncremental ConfiguracaoControladorFluxoIncremental);

    public sealed record ControladorFluxoIncrementalCadastrado(IdentidadeComponente IdentidadeComponente);

    public sealed record ControladorFluxoIncrementalDescadastrado(IdentidadeComponente IdentidadeComponente);

    /// <summary>A flow reading, taken at DataHora; Intervalo is the time since the previous reading of that controller.</summary>
    public sealed record StatusControladorFluxoIncrementalAlterado(IdentidadeComponente IdentidadeComponente, StatusControladorFluxoIncremental StatusControladorFluxoIncremental, DateTimeOffset DataHora, TimeSpan Intervalo);
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados
{
    public enum AvisosControladorFluxo { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, ComponenteNaoEncontrado = 1, ValorInvalido = 2, MicrocontroladorNaoEncontrado = 3 }

    public enum TipoComandoControladorFluxo { Parar, LitrosPorMinuto }

    /// <summary>A command to a positional flow controller: stop, or a flow to hold.</summary>
    public sealed class ComandoControladorFluxo
    {
        public ComandoControladorFluxo() => TipoComando = TipoComandoControladorFluxo.Parar;

        public ComandoControladorFluxo(float litrosPorMinuto)
        {
            TipoComando = TipoComandoControladorFluxo.LitrosPorMinuto;
            LitrosPorMinuto = litrosPorMinuto;
        }

        public TipoComandoControladorFluxo TipoComando { get; }

        public float LitrosPorMinuto { get; }

        public override string ToString() => TipoComando == TipoComandoControladorFluxo.Parar ? "Parar" : $"{LitrosPorMinuto} L/min";
    }

    /// <summary>
    /// The settings of a positional flow controller: the set-point range it holds (L/min), the
    /// valve's dead zone, starting power, power range and largest step (%), and the flowmeter
    /// constant (pulses per litre). Each change is notified; a copy (Clone) carries the values and
    /// not the subscribers.
    /// </summary>
    public sealed class ConfiguracaoControladorFluxo : INotifyPropertyChanged
    {
        private float lpmSetPointMax;
        private float lpmSetPointMin;
        private Percent zonaMorta;
        private Percent potenciaInicial;
        private Percent potenciaMinima;
        private Percent potenciaMaxima;
        private Percent incrementoMaximo;
        private float pulsosPorLitro;

        /// <summary>Every setting 0.</summary>
        public ConfiguracaoControladorFluxo()
        {
        }

        public ConfiguracaoControladorFluxo(float lpmSetPointMax, float lpmSetPointMin)
        {
            LpmSetPointMax = lpmSetPointMax;
            LpmSetPointMin = lpmSetPointMin;
        }

        private ConfiguracaoControladorFluxo(ConfiguracaoControladorFluxo original)
        {
            lpmSetPointMax = original.lpmSetPointMax;
            lpmSetPointMin = original.lpmSetPointMin;
            zonaMorta = original.zonaMorta;
            potenciaInicial = original.potenciaInicial;
            potenciaMinima = original.potenciaMinima;
            potenciaMaxima = original.potenciaMaxima;
            incrementoMaximo = original.incrementoMaximo;
            pulsosPorLitro = original.pulsosPorLitro;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public float LpmSetPointMax { get => lpmSetPointMax; set => Alterar(ref lpmSetPointMax, value); }

        public float LpmSetPointMin { get => lpmSetPointMin; set => Alterar(ref lpmSetPointMin, value); }

        public Percent ZonaMorta { get => zonaMorta; set => Alterar(ref zonaMorta, value); }

        public Percent PotenciaInicial { get => potenciaInicial; set => Alterar(ref potenciaInicial, value); }

        public Percent PotenciaMinima { get => potenciaMinima; set => Alterar(ref potenciaMinima, value); }

        public Percent PotenciaMaxima { get => potenciaMaxima; set => Alterar(ref potenciaMaxima, value); }

        public Percent IncrementoMaximo { get => incrementoMaximo; set => Alterar(ref incrementoMaximo, value); }

        public float PulsosPorLitro { get => pulsosPorLitro; set => Alterar(ref pulsosPorLitro, value); }

        public ConfiguracaoControladorFluxo Clone() => new(this);

        private void Alterar<T>(ref T campo, T valor, [CallerMemberName] string propriedade = null)
        {
            if (EqualityComparer<T>.Default.Equals(campo, valor)) return;
            campo = valor;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
        }
    }

    public sealed record StatusControladorFluxo(float LitrosPorMinuto);

    public sealed class ControladorFluxo(IdentidadeComponente identidade, ComandoControladorFluxo comando, ConfiguracaoControladorFluxo configuracao)
    {
        public IdentidadeComponente Identidade { get; } = identidade;

        public ComandoControladorFluxo Comando { get; set; } = comando;

        public ConfiguracaoControladorFluxo Configuracao { get; set; } = configuracao;
    }
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo
{
    public sealed record ObterTodosControladoresFluxo(IdentidadeDispositivo Solicitante, IdentidadeMicrocontrolador Microcontrolador) : IRequest<Result<ControladorFluxo[], AvisosControladorFluxo>>;

    /// <summary>
    /// Reads a controller with its settings. IncluirConfiguracao (true unless asked otherwise) asks
    /// for the settings, which the reply leaves null otherwise. There is no calibration table, so
    /// incluirTabela is not kept.
    /// </summary>
    public sealed record ObterControladorFluxo(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<ControladorFluxo, AvisosControladorFluxo>>
    {
        public ObterControladorFluxo(IdentidadeDispositivo dispositivo, IdentidadeComponente identidadeComponente, bool incluirTabela, bool incluirConfiguracao = true)
            : this(dispositivo, identidadeComponente)
        {
            IncluirConfiguracao = incluirConfiguracao;
        }

        public bool IncluirConfiguracao { get; init; } = true;
    }

    public sealed record AlterarComandoControladorFluxo(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ComandoControladorFluxo Comando) : IRequest<AvisosControladorFluxo>;

    public sealed record ConfigurarControladorFluxo(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente, ConfiguracaoControladorFluxo Configuracao) : IRequest<AvisosControladorFluxo>;
}

namespace Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Eventos
{
    /// <summary>A flow reading, taken at DataHora; Intervalo is the time since the previous reading of that controller.</summary>
    public sealed record StatusControladorFluxoAlterado(IdentidadeComponente IdentidadeComponente, StatusControladorFluxo StatusControladorFluxo, DateTimeOffset DataHora, TimeSpan Intervalo);
}

// Stored settings of the component slots of a device (kept by the electronics per slot).

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH.Dados
{
    public enum AvisosSaidaPonteHTeorica { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, NaoEncontrado = 1 }

    public sealed class SaidaPonteHTeorica(IdentidadeComponenteTeorico identidade, ConfiguracaoSaidaPonteH configuracaoSaidaPonteH)
    {
        public IdentidadeComponenteTeorico Identidade { get; } = identidade;

        public ConfiguracaoSaidaPonteH ConfiguracaoSaidaPonteH { get; set; } = configuracaoSaidaPonteH;
    }
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasPonteH
{
    public sealed record ObterSaidaPonteHTeorica(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico) : IRequest<Result<SaidaPonteHTeorica, AvisosSaidaPonteHTeorica>>;

    public sealed record ConfigurarSaidaPonteHTeorica(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico, ConfiguracaoSaidaPonteH Configuracao) : IRequest<AvisosSaidaPonteHTeorica>;
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor.Dados
{
    public enum AvisosSaidaTransistorTeorica { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, NaoEncontrado = 1 }

    public sealed class SaidaTransistorTeorica(IdentidadeComponenteTeorico identidade, ConfiguracaoSaidaTransistor configuracaoTransistor)
    {
        public IdentidadeComponenteTeorico Identidade { get; } = identidade;

        public ConfiguracaoSaidaTransistor ConfiguracaoTransistor { get; set; } = configuracaoTransistor;
    }
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloBasico.SaidasTransistor
{
    public sealed record ObterSaidaTransistorTeorica(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico) : IRequest<Result<SaidaTransistorTeorica, AvisosSaidaTransistorTeorica>>;

    public sealed record ConfigurarSaidaTransistorTeorica(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico, ConfiguracaoSaidaTransistor Configuracao) : IRequest<AvisosSaidaTransistorTeorica>;
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados
{
    public enum AvisosControladorFluxoIncrementalTeorico { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, NaoEncontrado = 1 }

    public sealed class ControladorFluxoIncrementalTeorico(IdentidadeComponenteTeorico identidade, ConfiguracaoControladorFluxoIncremental configuracao)
    {
        public IdentidadeComponenteTeorico Identidade { get; } = identidade;

        public ConfiguracaoControladorFluxoIncremental ConfiguracaoControladorFluxoIncremental { get; set; } = configuracao;

        /// <summary>The same settings as ConfiguracaoControladorFluxoIncremental.</summary>
        public ConfiguracaoControladorFluxoIncremental Configuracao
        {
            get => ConfiguracaoControladorFluxoIncremental;
            set => ConfiguracaoControladorFluxoIncremental = value;
        }
    }
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental
{
    public sealed record ObterControladorFluxoIncrementalTeorico(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico) : IRequest<Result<ControladorFluxoIncrementalTeorico, AvisosControladorFluxoIncrementalTeorico>>;

    public sealed record ConfigurarControladorFluxoIncrementalTeorico(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico, ConfiguracaoControladorFluxoIncremental Configuracao) : IRequest<AvisosControladorFluxoIncrementalTeorico>;
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados
{
    public enum AvisosControladorFluxoTeorico { Executado = 0, Sucesso = 0, Nenhum = 0, Confirmado = 0, Ok = 0, NaoEncontrado = 1 }

    public sealed class ControladorFluxoTeorico(IdentidadeComponenteTeorico identidade, ConfiguracaoControladorFluxo configuracao)
    {
        public IdentidadeComponenteTeorico Identidade { get; } = identidade;

        public ConfiguracaoControladorFluxo ConfiguracaoControladorFluxo { get; set; } = configuracao;

        /// <summary>The same settings as ConfiguracaoControladorFluxo.</summary>
        public ConfiguracaoControladorFluxo Configuracao
        {
            get => ConfiguracaoControladorFluxo;
            set => ConfiguracaoControladorFluxo = value;
        }
    }
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo
{
    public sealed record ObterControladorFluxoTeorico(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico) : IRequest<Result<ControladorFluxoTeorico, AvisosControladorFluxoTeorico>>;

    public sealed record ConfigurarControladorFluxoTeorico(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico, ConfiguracaoControladorFluxo Configuracao) : IRequest<AvisosControladorFluxoTeorico>;
}
