// Stand-in for the messages of the machine's embedded electronics (Solribex.Maquina.Embarcado),
// which are not available: the components of a microcontroller (position sensor, flow controllers
// positional and incremental, H-bridge and transistor outputs), their commands, settings and
// status, the stored ("teórico") settings of a device's component slots, and the requests and
// events on the Bus that read, configure and command them. MicrocontroladorSimulado answers them.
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

    /// <summary>The set-point range the controller holds, in L/min.</summary>
    public sealed record ConfiguracaoControladorFluxoIncremental
    {
        public ConfiguracaoControladorFluxoIncremental(float lpmSetPointMax, float lpmSetPointMin)
        {
            LpmSetPointMax = lpmSetPointMax;
            LpmSetPointMin = lpmSetPointMin;
        }

        public float LpmSetPointMax { get; set; }

        public float LpmSetPointMin { get; set; }
    }

    /// <summary>The flow the controller's flowmeter reads.</summary>
    public sealed record StatusControladorFluxoIncremental(float LitrosPorMinuto);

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

    public sealed record ObterControladorFluxoIncremental(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<ControladorFluxoIncremental, AvisosControladorFluxoIncremental>>;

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

    /// <summary>The set-point range the controller holds, in L/min.</summary>
    public sealed record ConfiguracaoControladorFluxo
    {
        public ConfiguracaoControladorFluxo(float lpmSetPointMax, float lpmSetPointMin)
        {
            LpmSetPointMax = lpmSetPointMax;
            LpmSetPointMin = lpmSetPointMin;
        }

        public float LpmSetPointMax { get; set; }

        public float LpmSetPointMin { get; set; }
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

    public sealed record ObterControladorFluxo(IdentidadeDispositivo Dispositivo, IdentidadeComponente IdentidadeComponente) : IRequest<Result<ControladorFluxo, AvisosControladorFluxo>>;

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
    }
}

namespace Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo
{
    public sealed record ObterControladorFluxoTeorico(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico) : IRequest<Result<ControladorFluxoTeorico, AvisosControladorFluxoTeorico>>;

    public sealed record ConfigurarControladorFluxoTeorico(IdentidadeDispositivo Dispositivo, IdentidadeComponenteTeorico IdentidadeComponenteTeorico, ConfiguracaoControladorFluxo Configuracao) : IRequest<AvisosControladorFluxoTeorico>;
}
