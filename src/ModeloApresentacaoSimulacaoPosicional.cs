/*
 * Runs the spray simulation against positional flow controllers, covering the types without
 * control, mechanical and positional, through the hooks of ModeloApresentacaoSimulacaoBase.
 * OnRunStarting rejects other controller types before the base start runs. Commands are sent only
 * as litres per minute, and the power overload always fails. Status events pass the controller's
 * unfiltered LPM reading back to the base through RetornoEventoFluxoPrincipal.
 */
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Eventos;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Mathematics.Model.Dimensions;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;
public class ModeloApresentacaoSimulacaoPosicional : ModeloApresentacaoSimulacaoBase {


    public ModeloApresentacaoSimulacaoPosicional(Bus bus, MessageDialog messageDialog, SynchronizationContext synchronizationContext, NavigationController navigationController)
        : base(bus, messageDialog, synchronizationContext, navigationController) {
    }

    /// <summary>
    /// False because the power-percentage overload below always throws.
    /// </summary>
    protected override bool SuportaPotencia => false;

    protected override Task OnRunStarting(ModeloControladorPulverizacao input) {
        // Only these three identities pass. Any other identity throws before base.OnRunStarting
        // runs.
        bool valido = input.Identidade is IdentidadeTipoControladorPulverizacao.SEM_CONTROLE or IdentidadeTipoControladorPulverizacao.MECANICO or IdentidadeTipoControladorPulverizacao.POSICIONAL;

        if (!valido) {
            throw new InvalidOperationException("Informe um tipo de controlador posicional válido.");
        }

        return base.OnRunStarting(input);
    }

    protected override IDisposable RegistrarEventoControladorFluxo() {
        // The returned IDisposable holds the subscription to positional status events.
        return this.Bus.RegisterEventHandler<StatusControladorFluxoAlterado>(EventoStatusControladorFluxoAlterado);
    }

    protected override async Task<bool> EnviarComandoControladorFluxo(IdentidadeComponente identidadeComponente, float litrosPorMinuto, bool parar = false) {

        // When parar is true, the parameterless command is sent and litrosPorMinuto is ignored.
        ComandoControladorFluxo comando = parar ? new ComandoControladorFluxo() : new ComandoControladorFluxo(litrosPorMinuto);

        AvisosControladorFluxo aviso = await this.Bus.Send(new AlterarComandoControladorFluxo(ModeloControlador.DispositivoControlando.Identidade.IdentidadeDispositivo, identidadeComponente, comando)).WithSync();
        // Returns true only when the controller answers Executado.
        return aviso == AvisosControladorFluxo.Executado;
    }

    protected override async Task<bool> EnviarComandoControladorFluxo(IdentidadeComponente identidadeComponente, Percent potencia, bool parar = false) {
        // Because the method is async, the exception is stored in the returned task and surfaces
        // when a caller awaits it.
        throw new InvalidOperationException("Controlador de fluxo posicional não possuí comando que aceite a potência como parâmetro");
    }



    private Task EventoStatusControladorFluxoAlterado(StatusControladorFluxoAlterado notification, CancellationToken cancellationToken) {
        // Unlike the incremental variant, this forwards the raw LitrosPorMinuto value rather than
        // a filtered one.
        RetornoEventoFluxoPrincipal(notification.IdentidadeComponente, notification.StatusControladorFluxo.LitrosPorMinuto);

        return Task.CompletedTask;


    }
}
