// Stand-in for the maker's domain messages (Solribex.Dominio.Mensagens), which are not available:
// the values shared by every module, here the translated name of a catalogue entry.

namespace Solribex.Dominio.Mensagens.ModuloValores
{
    /// <summary>A name in the three languages of the terminal.</summary>
    public sealed record TraducoesNome(string NomePortugues, string NomeEspanhol, string NomeIngles);
}

namespace Solribex.Dominio.Mensagens.ModuloCapacidade.Dados { internal static class NamespaceMarker { } }
