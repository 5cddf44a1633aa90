// Stand-in for the maker's framework: namespaces that src imports without using any of their
// types. An empty internal marker makes each namespace exist, so those using directives compile.
namespace Solribex.Framework.Aplicacao { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Messages { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Modelo.Consulta { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Modelo.Consulta.Especificacoes { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Modelo.Consulta.TermosDeOrdenacao { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Base.Types { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Base.Extensions { internal static class NamespaceMarker { } }
namespace Solribex.Framework.Base.Extensions.Devtools { internal static class NamespaceMarker { } }
namespace Solribex.Presentation.View.Visual.ModelDisplay { internal static class NamespaceMarker { } }
