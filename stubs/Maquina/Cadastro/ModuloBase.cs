// Stand-in for the maker's machine registry (Solribex.Maquina.Cadastro), which is not available:
// the building blocks shared by every controller model — device and controller-type identities,
// parameters, sensor sets and their averaging, the line series of samples, and
// the controlled device with its component slots.
using System.Collections.Concurrent;
using System.Reflection;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Microcontroladores.Dados;
using Solribex.Mathematics.Model.Dimensions.Length;

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloDispositivo.Dispositivos.Dados { internal static class NamespaceMarker { } }

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase
{
    /// <summary>The kind of a controller; Valor is the number of the application's own enum.</summary>
    public sealed record IdentidadeTipoControlador(int Valor);

    /// <summary>Parameters of an application type; a model keeps them and an editable copy.</summary>
    public abstract class ParametrosBase
    {
        internal ParametrosBase Copiar() => (ParametrosBase)MemberwiseClone();
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Sensores
{
    public sealed record IdentidadeSensor(string Nome);

    /// <summary>A set of sensor values; every controller has a speed (km/h).</summary>
    public abstract class SensoresBase
    {
        public float? Velocidade { get; set; } = 0f;
    }

    /// <summary>
    /// One averaged sensor: Valor is the last value given; Soma and Media cover the values given as
    /// valid since the last Resetar.
    /// </summary>
    public sealed class MediaSensor
    {
        private int quantidade;

        public float Valor { get; private set; }

        public float Soma { get; private set; }

        public float Media => quantidade == 0 ? 0f : Soma / quantidade;

        public void Atualizar(float valor) => Atualizar(valor, true);

        public void Atualizar(float valor, bool valido)
        {
            Valor = valor;
            if (!valido) return;
            Soma += valor;
            quantidade++;
        }

        public void Resetar()
        {
            Soma = 0f;
            quantidade = 0;
        }
    }

    /// <summary>A set of averaged sensors (every MediaSensor property of the derived class).</summary>
    public abstract class MediaSensoresBase
    {
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> propriedades = new();

        public MediaSensor Velocidade { get; } = new();

        public void Resetar()
        {
            foreach (var (_, sensor) in Todos())
                sensor.Resetar();
        }

        internal IEnumerable<(string Nome, MediaSensor Sensor)> Todos() =>
            propriedades.GetOrAdd(GetType(), t => t.GetProperties().Where(p => p.PropertyType == typeof(MediaSensor)).ToArray())
                .Select(p => (p.Name, (MediaSensor)p.GetValue(this)));
    }

    /// <summary>The series of samples drawn as a line: each sample holds the Valor of every sensor. Keeps the newest Capacidade.</summary>
    public sealed class LinhaSensores<TMediaSensor> where TMediaSensor : MediaSensoresBase
    {
        public const int Capacidade = 3600;

        private readonly List<IReadOnlyDictionary<string, float>> amostras = new();

        public IReadOnlyList<IReadOnlyDictionary<string, float>> Amostras
        {
            get { lock (amostras) return amostras.ToArray(); }
        }

        public void AdicionarValor(TMediaSensor sensores)
        {
            var amostra = sensores.Todos().ToDictionary(s => s.Nome, s => s.Sensor.Valor);
            lock (amostras)
            {
                amostras.Add(amostra);
                if (amostras.Count > Capacidade) amostras.RemoveAt(0);
            }
        }
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.DispositivosControlando
{
    /// <summary>
    /// The valve slots of a section, two per product: 0, 2 and 4 for an H-bridge valve of products 1,
    /// 2 and 3; 1, 3 and 5 for a transistor valve.
    /// </summary>
    public sealed class DispositivoControlandoComponenteSecao(ComponenteTeorico componenteTeorico0, ComponenteTeorico componenteTeorico1,
        ComponenteTeorico componenteTeorico2, ComponenteTeorico componenteTeorico3, ComponenteTeorico componenteTeorico4, ComponenteTeorico componenteTeorico5)
    {
        public ComponenteTeorico ComponenteTeorico0 { get; } = componenteTeorico0;

        public ComponenteTeorico ComponenteTeorico1 { get; } = componenteTeorico1;

        public ComponenteTeorico ComponenteTeorico2 { get; } = componenteTeorico2;

        public ComponenteTeorico ComponenteTeorico3 { get; } = componenteTeorico3;

        public ComponenteTeorico ComponenteTeorico4 { get; } = componenteTeorico4;

        public ComponenteTeorico ComponenteTeorico5 { get; } = componenteTeorico5;
    }

    /// <summary>
    /// A controlled device with its component slots: the position sensor, six general slots (their use
    /// is up to the controller, e.g. flow controller and main valve of each product) and six per
    /// section. IdentidadeEletronica picks the microcontroller (null: the first one found).
    /// </summary>
    public sealed class DispositivoControlandoComponente : DispositivoControlando
    {
        public DispositivoControlandoComponente(params Metre[] largurasSecoes)
            : this(new IdentidadeDispositivo(Guid.NewGuid()), largurasSecoes ?? [])
        {
        }

        private DispositivoControlandoComponente(IdentidadeDispositivo dispositivo, Metre[] largurasSecoes)
            : base(new IdentidadeDispositivoControlando(dispositivo), largurasSecoes.Select(l => new Secao(l)))
        {
            ComponenteTeorico Slot(int indice) => new(new IdentidadeComponenteTeorico(dispositivo, indice));

            ComponenteTeoricoSensorPosicao = Slot(0);
            ComponenteTeorico1 = Slot(1);
            ComponenteTeorico2 = Slot(2);
            ComponenteTeorico3 = Slot(3);
            ComponenteTeorico4 = Slot(4);
            ComponenteTeorico5 = Slot(5);
            ComponenteTeorico6 = Slot(6);
            SecoesComponente = Enumerable.Range(0, largurasSecoes.Length)
                .Select(i => new DispositivoControlandoComponenteSecao(Slot(10 + 6 * i), Slot(11 + 6 * i), Slot(12 + 6 * i), Slot(13 + 6 * i), Slot(14 + 6 * i), Slot(15 + 6 * i)))
                .ToArray();
        }

        public IdentidadeMicrocontrolador IdentidadeEletronica { get; set; }

        public ComponenteTeorico ComponenteTeoricoSensorPosicao { get; }

        public ComponenteTeorico ComponenteTeorico1 { get; }

        public ComponenteTeorico ComponenteTeorico2 { get; }

        public ComponenteTeorico ComponenteTeorico3 { get; }

        public ComponenteTeorico ComponenteTeorico4 { get; }

        public ComponenteTeorico ComponenteTeorico5 { get; }

        public ComponenteTeorico ComponenteTeorico6 { get; }

        public IReadOnlyList<DispositivoControlandoComponenteSecao> SecoesComponente { get; }
    }
}

namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Dispositivos { internal static class NamespaceMarker { } }
