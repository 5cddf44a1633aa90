/*
 * Checks the screen container registration. The builder supplies a Bus, MessageDialog,
 * SynchronizationContext and NavigationController, the same four arguments Bancada.Tela passes.
 * Every registered type must resolve with those, to its own type, and give a new instance on each
 * resolve.
 */
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Framework.Infraestrutura.DependencyInversion;
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.DependencyInversion;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.Controlador;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Tests.DependencyInversion;

public class ContainerRegistrationTests
{
    [Fact]
    public void EveryRegisteredTypeResolvesAnewEachTime()
    {
        var registro = new LiquidoControladorModeloApresentacaoContainerRegistration();
        var container = new Container(registro, new ImmutableContainerBuilder([
            ImmutableContainerBuilder.CreateInstance(new Bus()),
            ImmutableContainerBuilder.CreateInstance(new MessageDialog()),
            ImmutableContainerBuilder.CreateInstance<SynchronizationContext>(new ContextoImediato()),
            ImmutableContainerBuilder.CreateInstance(new NavigationController())]));

        // The count is pinned, so adding or removing a registration means updating this number.
        Assert.Equal(18, registro.Registrations.Count);
        foreach (var registrado in registro.Registrations)
        {
            object primeiro = container.Resolve(registrado.Type);
            Assert.IsType(registrado.Type, primeiro);
            // A second resolve of the same type must give a different object.
            Assert.NotSame(primeiro, container.Resolve(registrado.Type));
        }
    }
}
