// Stand-in for the maker's machine messages (Solribex.Maquina.Mensagens), which are not available:
// the data a controller model shares with the rest of the terminal (devices, sections, command and
// sensor points, sensor targets, alarms and their records, work sessions, component identities)
// and the requests and events on the Bus that carry them.
using Solribex.Dominio.Mensagens.ModuloValores;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosAplicando.Dados;
using Solribex.Maquina.Mensagens.ModuloControlador.PontoSensores.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido.Dados;
using Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho.Dados;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.TimeDate;

namespace Solribex.Maquina.Mensagens
{
    /// <summary>Solution of the position sensor, from none to the most precise.</summary>
    public enum EnumTipoQualidadeSensorPosicao
    {
        Invalido,
        Autonomo,
        Diferencial,
        RtkFlutuante,
        RtkFixo,
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.Alarmes.Dados
{
    public sealed record IdentidadeAlarme(int Valor)
    {
        public IdentidadeAlarme() : this(0) { }
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.DispositivosAplicando.Dados
{
    public sealed record IdentidadeDispositivoAplicando(IdentidadeDispositivo IdentidadeDispositivo);

    /// <summary>The device in its role of applying a product (alarms and records are filed under it).</summary>
    public sealed class DispositivoAplicando(IdentidadeDispositivoAplicando identidade)
    {
        public IdentidadeDispositivoAplicando Identidade { get; } = identidade;
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados
{
    public sealed record IdentidadeDispositivo(Guid Valor);

    public sealed record IdentidadeDispositivoControlando(IdentidadeDispositivo IdentidadeDispositivo);

    public sealed record Secao(Metre Largura);

    /// <summary>The implement a controller drives: its identity and its sections, left to right.</summary>
    public class DispositivoControlando
    {
        public DispositivoControlando(IdentidadeDispositivoControlando identidade, IEnumerable<Secao> secoes)
        {
            Identidade = identidade;
            Secoes = secoes.ToArray();
        }

        public IdentidadeDispositivoControlando Identidade { get; }

        public IReadOnlyList<Secao> Secoes { get; }
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.DispositivosProprios.Dados
{
    public sealed record IdentidadeSessaoDoDispositivo(IdentidadeDispositivo IdentidadeDispositivo);

    /// <summary>The session of the terminal itself, the device that asks the electronics.</summary>
    public sealed class SessaoDoDispositivo(IdentidadeSessaoDoDispositivo identidade)
    {
        public IdentidadeSessaoDoDispositivo Identidade { get; } = identidade;
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.PontosComando.Dados
{
    /// <summary>
    /// The state of a controller at a moment: applying or not, stopped, each section open or not,
    /// the position reading, the area worked since the previous reading, and the time.
    /// </summary>
    public sealed class StatusControlador
    {
        public bool Status { get; set; }

        public bool Parado { get; set; }

        public List<StatusSecaoControlador> Secoes { get; } = new();

        public LeituraSensorPosicao SensorPosicao { get; set; } = new(default, new KilometrePerHour(0), EnumTipoQualidadeSensorPosicao.Invalido, default);

        public SquareMetre Area { get; set; }

        public CoarseSolribexEpochDateTime DataHora { get; set; }
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.Sensores.Dados
{
    /// <summary>
    /// The target of a sensor (Meta, also read as Media) and the deviation accepted around it before
    /// it alarms (Desvio), in the sensor's unit; the scale's lowest and highest values are not kept.
    /// </summary>
    public sealed class MetaSensor
    {
        public MetaSensor()
        {
        }

        public MetaSensor(float min, float media, float max, float alarm)
        {
            Meta = media;
            Desvio = alarm;
        }

        public float Meta { get; set; }

        public float Media => Meta;

        public float Desvio { get; set; }
    }
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.PontoSensores.Dados
{
    /// <summary>One reading of the position sensor.</summary>
    public sealed record LeituraSensorPosicao(Posicao Posicao, KilometrePerHour Velocidade, EnumTipoQualidadeSensorPosicao Qualidade, CoarseSolribexEpochDateTime DataHora);
}

namespace Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido.Dados
{
    public sealed record IdentidadeApontamentoAlarmeResumido(IdentidadeDispositivoAplicando DispositivoAplicando, IdentidadeAlarme IdentidadeAlarme, CoarseSolribexEpochDateTime DataHora);

    /// <summary>The record of one alarm (or event): where and when it began and how long it lasted.</summary>
    public sealed class ApontamentoAlarmeResumido(IdentidadeApontamentoAlarmeResumido identidade, IdentidadeSessaoDeTrabalho sessaoDeTrabalho, Posicao posicao, Second duracao, float valor)
    {
        public IdentidadeApontamentoAlarmeResumido Identidade { get; } = identidade;

        public IdentidadeSessaoDeTrabalho SessaoDeTrabalho { get; } = sessaoDeTrabalho;

        public Posicao Posicao { get; } = posicao;

        public Second Duracao { get; set; } = duracao;

        public float Valor { get; } = valor;

        public override string ToString() => $"{Identidade.IdentidadeAlarme.Valor} at {Identidade.DataHora} for {Duracao.Value} s";
    }
}

namespace Solribex.Maquina.Mensagens.ModuloOperacao.ApontamentosAlarmeResumido
{
    public enum AvisosApontamentoAlarmeResumido
    {
        Executado = 0,
        Sucesso = 0,
        Nenhum = 0,
        Confirmado = 0,
        Ok = 0,
        NaoEncontrado = 1,
        JaCadastrado = 2,
    }

    /// <summary>Files an alarm record of the device; an alarm stays open until it is unfiled, an event is only kept.</summary>
    public sealed record CadastrarApontamentoAlarmeResumido(IdentidadeDispositivo Dispositivo, ApontamentoAlarmeResumido Apontamento) : IRequest<AvisosApontamentoAlarmeResumido>;

    /// <summary>Closes an open alarm record (it keeps its last duration).</summary>
    public sealed record DescadastrarApontamentoAlarmeResumido(IdentidadeDispositivo Dispositivo, ApontamentoAlarmeResumido Apontamento) : IRequest<AvisosApontamentoAlarmeResumido>;

    /// <summary>Every record of the device, open or closed, alarms and events, oldest first.</summary>
    public sealed record ObterApontamentosAlarmeResumido(IdentidadeDispositivo Dispositivo) : IRequest<ApontamentoAlarmeResumido[]>;
}

namespace Solribex.Maquina.Mensagens.AberturaAlarmes
{
    /// <summary>The alarm records of the device that are open, oldest first.</summary>
    public sealed record ObterAlarmesAbertos(IdentidadeDispositivo Dispositivo) : IRequest<ApontamentoAlarmeResumido[]>;
}

namespace Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho.Dados
{
    public sealed record IdentidadeSessaoDeTrabalho(Guid Valor);

    public sealed record ValorIndicador(string Nome, float? Valor);

    public sealed class ColecaoValorIndicador : List<ValorIndicador>
    {
    }

    /// <summary>
    /// A work session: time worked, time moving without working (before the first work, between
    /// works, after the last) and time stopped (likewise), and the indicators at the last update.
    /// </summary>
    public sealed class SessaoDeTrabalho(IdentidadeSessaoDeTrabalho identidade)
    {
        public IdentidadeSessaoDeTrabalho Identidade { get; } = identidade;

        public Second TempoTrabalhado { get; set; }

        public Second TempoTransladoAntesTrabalho { get; set; }

        public Second TempoTransladoDuranteTrabalho { get; set; }

        public Second TempoTransladoDepoisTrabalho { get; set; }

        public Second TempoParadoAntesTrabalho { get; set; }

        public Second TempoParadoDuranteTrabalho { get; set; }

        public Second TempoParadoDepoisTrabalho { get; set; }

        public ColecaoValorIndicador ColecaoValorIndicador { get; set; } = new();

        internal SessaoDeTrabalho Copiar()
        {
            var copia = (SessaoDeTrabalho)MemberwiseClone();
            copia.ColecaoValorIndicador = new ColecaoValorIndicador();
            copia.ColecaoValorIndicador.AddRange(ColecaoValorIndicador ?? new ColecaoValorIndicador());
            return copia;
        }
    }
}

namespace Solribex.Maquina.Mensagens.ModuloOperacao.SessoesDeTrabalho
{
    /// <summary>Published with a copy of the session each time a controller updates it.</summary>
    public sealed record SessaoDeTrabalhoAlterada(Dados.SessaoDeTrabalho Sessao);
}

namespace Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados
{
    /// <summary>A component of the electronics; numbers are unique on a microcontroller, across kinds.</summary>
    public sealed record IdentidadeComponente(int Valor)
    {
        public override string ToString() => $"#{Valor}";
    }
}

namespace Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados
{
    /// <summary>A component slot of a device (its "theoretical" component), unique on the device.</summary>
    public sealed record IdentidadeComponenteTeorico(IdentidadeDispositivo Dispositivo, int Indice);

    /// <summary>A component slot of a device and the component of the electronics assigned to it (null until configured).</summary>
    public sealed class ComponenteTeorico(IdentidadeComponenteTeorico identidade)
    {
        public IdentidadeComponenteTeorico Identidade { get; } = identidade;

        public IdentidadeComponente IdentidadeComponente { get; set; }
    }
}

namespace Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados
{
    public sealed record IdentidadeMicrocontrolador(int Valor);

    public sealed record Microcontrolador(IdentidadeMicrocontrolador Identidade, string Versao);
}

namespace Solribex.Maquina.Mensagens.Bibliotecas.Dados
{
    /// <summary>A catalogue entry of an alarm: its name and whether it is a one-off event rather than a state.</summary>
    public sealed record MensagemAlarme(IdentidadeAlarme Identidade, TraducoesNome Nome, bool Evento);
}

namespace Solribex.Maquina.Mensagens.ModuloControlador.DispositivosAplicando.Procedimentos.TiposAplicacao { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Lockable { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Mensagens.ModuloControlador.ControladoresPulverizacao.ControladoresBase.Dados { internal static class NamespaceMarker { } }
namespace Solribex.Maquina.Mensagens.ModuloOperacao.SessaoDeTrabalho.Dados { internal static class NamespaceMarker { } }
