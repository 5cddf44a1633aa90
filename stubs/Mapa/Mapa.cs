// Stand-in for the maker's map module (Solribex.Mapa.Mensagens), which is not available: the
// identities, primitives and layer messages a controller model uses, and an in-memory map on the
// Bus that keeps the layers it creates, so a legend change for an unknown layer is refused.
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Mapa.Mensagens.LayersImutaveis;
using Solribex.Mapa.Mensagens.Mapas.Dados;
using Solribex.Mapa.Mensagens.Primitivas.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloBase.Sensores;
using Solribex.Mathematics.Model.Drawing;

namespace Solribex.Mapa.Mensagens.Mapas.Dados
{
    public sealed record IdentidadeMapa(Guid Valor);

    public sealed record IdentidadeLayer(Guid Valor);
}

namespace Solribex.Mapa.Mensagens.Primitivas.Dados
{
    /// <summary>A point on the ground, in degrees.</summary>
    public readonly record struct Posicao(double Latitude, double Longitude);

    /// <summary>How a layer colours its values.</summary>
    public abstract record Legenda;

    /// <summary>Colours by distance from the mean in standard deviations; null colours take the map's defaults.</summary>
    public sealed record LegendaDesvioPadrao(float Media, float DesvioPadrao, Color? CorAbaixo, Color? CorAcima) : Legenda;
}

namespace Solribex.Mapa.Mensagens.LayersImutaveis
{
    /// <summary>A layer of a map that paints one sensor; Resumida is the summarised (coarser) variant.</summary>
    public sealed record LayerImutavel(IdentidadeLayer Identidade, IdentidadeMapa Mapa, IdentidadeSensor Sensor, bool Resumida);

    /// <summary>Creates a layer for the sensor on the map; replies with its identity.</summary>
    public sealed record CriarLayerImutavel(IdentidadeMapa Mapa, IdentidadeSensor Sensor, bool Resumida) : IRequest<IdentidadeLayer>;

    /// <summary>Replaces the legend of a layer; false when the layer does not exist.</summary>
    public sealed record AlterarLegendaImutavel(IdentidadeLayer Layer, Legenda Legenda) : IRequest<bool>;
}

namespace Solribex.Mapa.Mensagens
{
    /// <summary>The map of a Bus, kept in memory. One per Bus, created on first use.</summary>
    internal sealed class MapaEmMemoria
    {
        private static readonly ConditionalWeakTable<Bus, MapaEmMemoria> porBus = new();
        private readonly ConcurrentDictionary<IdentidadeLayer, LayerImutavel> layers = new();

        private MapaEmMemoria(Bus bus)
        {
            bus.RegisterRequestHandler<CriarLayerImutavel, IdentidadeLayer>(r =>
            {
                var layer = new LayerImutavel(new IdentidadeLayer(Guid.NewGuid()), r.Mapa, r.Sensor, r.Resumida);
                layers[layer.Identidade] = layer;
                return layer.Identidade;
            });
            bus.RegisterRequestHandler<AlterarLegendaImutavel, bool>(r => r.Layer is not null && layers.ContainsKey(r.Layer));
        }

        public static void Garantir(Bus bus)
        {
            lock (porBus)
                porBus.GetValue(bus, b => new MapaEmMemoria(b));
        }
    }
}

namespace Solribex.Mapa.Mensagens.FakeLayers { internal static class NamespaceMarker { } }
namespace Solribex.Mapa.Mensagens.ModuloApresentacao.ModuloExibicaoDoFluxo { internal static class NamespaceMarker { } }
