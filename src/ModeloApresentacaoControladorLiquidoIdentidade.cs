using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

/// <summary>
/// Base of the settings screens: the input is the controller type, and the screen works on the
/// controller model of that type that is running, found through the Bus when the run starts (null
/// when none runs, which the screens check). Saving commits the model's editable parameters.
/// </summary>
public abstract class ModeloApresentacaoControladorLiquidoIdentidade : ModeloApresentacaoBase<IdentidadeTipoControladorPulverizacao>
{
    private ModeloControladorPulverizacao modeloControlador;
    private ICommand comandoSalvar;

    protected ModeloApresentacaoControladorLiquidoIdentidade(
        Bus bus,
        MessageDialog messageDialog,
        SynchronizationContext synchronizationContext,
        NavigationController navigationController)
        : base(bus, messageDialog, synchronizationContext, navigationController)
    {
        // DisableWhileExecuting keeps a second tap from starting another save while one runs.
        ComandoSalvar = new SynchronizedCommand(TaskComandoSalvar, SynchronizationBehavior.DisableWhileExecuting, true);
    }

    /// <summary>
    /// Runs TaskComandoSalvar.
    /// </summary>
    public ICommand ComandoSalvar
    {
        get => comandoSalvar;
        set
        {
            if (Equals(comandoSalvar, value))
                return;

            comandoSalvar = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The running controller model of the screen's controller type; null when none runs.
    /// </summary>
    public ModeloControladorPulverizacao ModeloControlador
    {
        get => modeloControlador;
        private set
        {
            if (Equals(modeloControlador, value))
                return;

            modeloControlador = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Finds the running controller model of the input type; derived screens call this first.
    /// </summary>
    protected override async Task OnRunStarting(IdentidadeTipoControladorPulverizacao input)
    {
        var modelo = await Bus.Send(new ObterModeloControlador(ServicoTipoControladorPulverizacao.TipoControlador(input))).WithSync();
        ModeloControlador = modelo as ModeloControladorPulverizacao;
        await base.OnRunStarting(input).WithSync();
    }

    /// <summary>
    /// Commits the model's editable parameters and tells whether it succeeded.
    /// </summary>
    protected virtual async Task<bool> TaskComandoSalvar()
        => await ModeloControlador.SalvarConfiguracao().WithSync();
}
