/*
 * Edits the flow controller configuration for one to three products, shown as five fields:
 * ZonaMorta, PotencialInicial, PotenciaMinimo, PotenciaMaximo and IncrementalInicial. On run start
 * it fills Produtos with the product names. For each product it reads the stored (theoretical)
 * configuration over the Bus into a snapshot slot in listConfiguracaoControladorFluxo. The
 * selected product's slot is cloned into ConfiguracaoControladorFluxo, the working copy, and
 * mirrored into the five nullable float fields. Edits run a range check that enables or disables
 * the calibrate, electronics-write and restore actions. The commands copy the fields back into the
 * working copy and then save it as stored data, write it to the electronics, read the live values,
 * or restore the slot; product i uses ComponenteTeorico1, 3 or 5 and slot i.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados;
using Solribex.Presentation.View;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

/// <summary>
/// Products beyond the first exist only for the Triplo/TriploGigante and Quadruplo/QuadruploGigante
/// identities. Every other identity leaves one product and one snapshot slot.
/// </summary>
public class ModeloApresentacaoConfiguracaoControladorFluxo : ModeloApresentacaoControladorLiquidoIdentidade
{
    /// <summary>
    /// Product names in slot order: entry i pairs with listConfiguracaoControladorFluxo[i]. A
    /// missing name in Parametros falls back to the StringsLiquido default. Selection is matched
    /// against these entries from the first one onward, so if two products share a name the
    /// earliest slot is used.
    /// </summary>
    public ObservableCollection<string> Produtos { get; } = new ObservableCollection<string>();

    public ModeloApresentacaoConfiguracaoControladorFluxo(
        Bus bus,
        MessageDialog messageDialog,
        SynchronizationContext synchronizationContext,
        NavigationController navigationController
        ) : base(bus, messageDialog, synchronizationContext, navigationController)
    {
        // Starts with a default instance, so the first unsubscribe in
        // ObterConfiguracaoFluxoControlador has a non-null target. Afterwards this class only
        // replaces it with clones. The handler is not attached to this first instance.
        ConfiguracaoControladorFluxo = new global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo();
        // The four commands map as follows: write to the electronics, read from the electronics,
        // save the stored configuration, and restore the snapshot slot.
        ComandoAlterarReal = new SynchronizedCommand(FuncaoSalvarDadosCalibradosReal);
        ComandoObterReal = new SynchronizedCommand(ObterConfiguracaoFluxoControladorReal);
        ComandoCalibrarFluxo = new SynchronizedCommand(FuncaoSalvarDadosCalibrados);
        ComandoRestaurar = new SynchronizedCommand(FuncaoRestaurarParametros);
    }

    #region Propriedades Binding
    /// <summary>
    /// Assigned in OnRunStarting and read only by the two switches there, which decide how many
    /// products and slots exist.
    /// </summary>
    private IdentidadeTipoControladorPulverizacao identidade;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _showPopupRestaurar;
    public ICommand ShowPopupRestaurar
    {
        get => _showPopupRestaurar;
        set { if (Equals(_showPopupRestaurar, value)) return; _showPopupRestaurar = value; OnPropertyChanged(nameof(ShowPopupRestaurar)); }
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _showPopupCalibrar;
    /// <summary>
    /// Supplied from outside through the public setter and invoked with ?.Execute(null) after a
    /// successful stored save or electronics write, so leaving it unset just skips the popup.
    /// ShowPopUpObter is used the same way after a successful electronics read.
    /// </summary>
    public ICommand ShowPopupCalibrar
    {
        get => _showPopupCalibrar;
        set { if (Equals(_showPopupCalibrar, value)) return; _showPopupCalibrar = value; OnPropertyChanged(nameof(ShowPopupCalibrar)); }
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _showPopUpObter;
    public ICommand ShowPopUpObter
    {
        get => _showPopUpObter;
        set { if (Equals(_showPopUpObter, value)) return; _showPopUpObter = value; OnPropertyChanged(nameof(ShowPopUpObter)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _comandoCalibrarFluxo;
    public ICommand ComandoCalibrarFluxo
    {
        get => _comandoCalibrarFluxo;
        set { if (Equals(_comandoCalibrarFluxo, value)) return; _comandoCalibrarFluxo = value; OnPropertyChanged(nameof(ComandoCalibrarFluxo)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _comandoRestaurar;
    public ICommand ComandoRestaurar
    {
        get => _comandoRestaurar;
        set { if (Equals(_comandoRestaurar, value)) return; _comandoRestaurar = value; OnPropertyChanged(nameof(ComandoRestaurar)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _comandoObterReal;
    public ICommand ComandoObterReal
    {
        get => _comandoObterReal;
        set { if (Equals(_comandoObterReal, value)) return; _comandoObterReal = value; OnPropertyChanged(nameof(ComandoObterReal)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICommand _comandoAlterarReal;
    public ICommand ComandoAlterarReal
    {
        get => _comandoAlterarReal;
        set { if (Equals(_comandoAlterarReal, value)) return; _comandoAlterarReal = value; OnPropertyChanged(nameof(ComandoAlterarReal)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _realizarRestauracao;
    /// <summary>
    /// Gate for ComandoRestaurar: FuncaoRestaurarParametros does nothing while this is false. Only
    /// set from outside; nothing in this class writes it.
    /// </summary>
    public bool RealizarRestauracao
    {
        get => _realizarRestauracao;
        set { if (_realizarRestauracao == value) return; _realizarRestauracao = value; OnPropertyChanged(nameof(RealizarRestauracao)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _habilitarCalibracao;
    /// <summary>
    /// Set true by a valid edit or a successful electronics read. It is cleared by loads, stored
    /// saves, restores, product switches and run start.
    /// </summary>
    public bool HabilitarCalibracao
    {
        get => _habilitarCalibracao;
        private set { if (_habilitarCalibracao == value) return; _habilitarCalibracao = value; OnPropertyChanged(nameof(HabilitarCalibracao)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _habilitarCalibracaoReal;
    /// <summary>
    /// Tracks HabilitarCalibracao, except around an electronics write. A successful write clears
    /// only this flag, and a failed write sets it back to true so the same values can be sent
    /// again.
    /// </summary>
    public bool HabilitarCalibracaoReal
    {
        get => _habilitarCalibracaoReal;
        private set { if (_habilitarCalibracaoReal == value) return; _habilitarCalibracaoReal = value; OnPropertyChanged(nameof(HabilitarCalibracaoReal)); }
    }

    /// <summary>
    /// boolAtivarDuty keeps the result of the last minimum/maximum power check: it is false when
    /// either value is negative or the minimum exceeds the maximum. Both flags must be true for
    /// HabilitarBotoes and the configuration handler to enable actions.
    /// </summary>
    private bool boolAtivarDuty = true;
    private bool boolAtivarLpm = true;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _habilitarReal;
    /// <summary>
    /// True after a load, stored save, restore or product switch. Each valid edit and each
    /// successful electronics read sets it to false.
    /// </summary>
    public bool HabilitarReal
    {
        get => _habilitarReal;
        private set { if (_habilitarReal == value) return; _habilitarReal = value; OnPropertyChanged(nameof(HabilitarReal)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _habilitarRestaurar;
    /// <summary>
    /// Enabled together with the calibrate flags by a valid edit, and cleared by a stored save, a
    /// restore and run start. A product switch leaves it as the field setters' HabilitarBotoes
    /// calls left it.
    /// </summary>
    public bool HabilitarRestaurar
    {
        get => _habilitarRestaurar;
        private set { if (_habilitarRestaurar == value) return; _habilitarRestaurar = value; OnPropertyChanged(nameof(HabilitarRestaurar)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float? _zonaMorta;
    /// <summary>
    /// The five float fields are the editable mirror of the working copy. Each setter ignores an
    /// equal value; otherwise its hook re-runs HabilitarBotoes before PropertyChanged is raised. A
    /// null value passes the range check and is written as 0 when copied back.
    /// </summary>
    public float? ZonaMorta
    {
        get => _zonaMorta;
        set { if (Equals(_zonaMorta, value)) return; _zonaMorta = value; OnZonaMortaChanged(); OnPropertyChanged(nameof(ZonaMorta)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float? _potencialInicial;
    public float? PotencialInicial
    {
        get => _potencialInicial;
        set { if (Equals(_potencialInicial, value)) return; _potencialInicial = value; OnPotencialInicialChanged(); OnPropertyChanged(nameof(PotencialInicial)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float? _potenciaMinimo;
    public float? PotenciaMinimo
    {
        get => _potenciaMinimo;
        set { if (Equals(_potenciaMinimo, value)) return; _potenciaMinimo = value; OnPotenciaMinimoChanged(); OnPropertyChanged(nameof(PotenciaMinimo)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float? _potenciaMaximo;
    public float? PotenciaMaximo
    {
        get => _potenciaMaximo;
        set { if (Equals(_potenciaMaximo, value)) return; _potenciaMaximo = value; OnPotenciaMaximoChanged(); OnPropertyChanged(nameof(PotenciaMaximo)); }
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float? _incrementalInicial;
    public float? IncrementalInicial
    {
        get => _incrementalInicial;
        set { if (Equals(_incrementalInicial, value)) return; _incrementalInicial = value; OnIncrementalInicialChanged(); OnPropertyChanged(nameof(IncrementalInicial)); }
    }
		
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _produtoSelecionado = string.Empty;
    /// <summary>
    /// Ordinal comparison, so a change of letter case alone counts as a new selection and reloads
    /// the fields. OnProdutoSelecionadoChanged runs before PropertyChanged, so the fields are
    /// already reloaded when listeners hear of the change.
    /// </summary>
    public string ProdutoSelecionado
    {
        get => _produtoSelecionado;
        set { if (string.Equals(_produtoSelecionado, value, StringComparison.Ordinal)) return; _produtoSelecionado = value; OnProdutoSelecionadoChanged(); OnPropertyChanged(nameof(ProdutoSelecionado)); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo _configuracaoControladorFluxo;
    /// <summary>
    /// Working copy that the commands send. Loads, restores and product switches replace it with a
    /// clone rather than mutating it, so edits never reach a snapshot slot or a message result.
    /// Each method here that replaces it moves the PropertyChanged subscription from the old
    /// instance to the new one.
    /// </summary>
    public global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo ConfiguracaoControladorFluxo
    {
        get => _configuracaoControladorFluxo;
        set { if (Equals(_configuracaoControladorFluxo, value)) return; _configuracaoControladorFluxo = value; OnPropertyChanged(nameof(ConfiguracaoControladorFluxo)); }
    }
    #endregion

    #region Eventos

    /// <summary>
    /// Restore points, one per product in Produtos order. Slot i holds the stored configuration
    /// read at run start or last saved by FuncaoSalvarDadosCalibrados; electronics reads and writes
    /// never touch it. Slots are created as default instances first, so a skipped or failed read
    /// leaves a default in that slot.
    /// </summary>
    private List<global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo> listConfiguracaoControladorFluxo = new List<global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo>();
    /// <summary>
    /// Rebuilds Produtos and the slots on every run, then selects product 1. The order matters.
    /// Slots must exist before ObterConfiguracaoFluxoControlador writes to them by index. Produtos
    /// must be complete before ProdutoSelecionado is set, because the change handler indexes it.
    /// </summary>
    protected override async Task OnRunStarting(IdentidadeTipoControladorPulverizacao input)
    {
        await base.OnRunStarting(input);
        // Checked first because everything below dereferences ModeloControlador.
        Requires.NotNull(ModeloControlador, nameof(ModeloControlador));

        Produtos.Clear();
        Produtos.Add(ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1);

        listConfiguracaoControladorFluxo.Clear();
        listConfiguracaoControladorFluxo.Add(new global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo());
        // Fills slot 0 and the working copy from ComponenteTeorico1.
        await ObterConfiguracaoFluxoControlador(ModeloControlador.DispositivoControlando.ComponenteTeorico1.Identidade);
        
        // These setters run HabilitarBotoes and may enable actions. The flag assignments at the
        // end of the method settle the final state, and the product selection there reloads the
        // fields from slot 0.
        ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
        PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
        PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
        PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
        IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
        
        // The two switches are independent: an identity matches at most one of them, and any other
        // identity falls through both with a single product.
        identidade = input;
        switch (identidade)
        {
            // Adds a second product backed by ComponenteTeorico3 in slot 1. If that identity is
            // null, the slot keeps its default instance. A successful load also replaces the
            // working copy, so afterwards it holds this product's values.
            case IdentidadeTipoControladorPulverizacao.Triplo:
            case IdentidadeTipoControladorPulverizacao.TriploGigante:
                Produtos.Add(ModeloControlador.Parametros.NomeProdutoP2 ?? StringsLiquido.Produto2);
                listConfiguracaoControladorFluxo.Add(new global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo());
                if(!ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade.IsNull())
                    await ObterConfiguracaoFluxoControlador(ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade, 1);
                break;
        }

        switch (identidade)
        {
            // Adds products 2 and 3, backed by ComponenteTeorico3 in slot 1 and ComponenteTeorico5
            // in slot 2. Both slots are created before either load, so index 2 is valid even when
            // the slot 1 load is skipped.
            case IdentidadeTipoControladorPulverizacao.Quadruplo:
            case IdentidadeTipoControladorPulverizacao.QuadruploGigante:
                Produtos.Add(ModeloControlador.Parametros.NomeProdutoP2 ?? StringsLiquido.Produto2);
                Produtos.Add(ModeloControlador.Parametros.NomeProdutoP3 ?? StringsLiquido.Produto3);
                listConfiguracaoControladorFluxo.Add(new global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo());
                listConfiguracaoControladorFluxo.Add(new global::Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo());
                if(!ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade.IsNull())
                    await ObterConfiguracaoFluxoControlador(ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade, 1);
                if(!ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade.IsNull())
                    await ObterConfiguracaoFluxoControlador(ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade, 2);
                break;
        }
        
        // Selecting product 1 calls OnProdutoSelecionadoChanged, which reloads the fields from
        // slot 0. This matters because the loads above left the working copy holding the last
        // product queried, not product 1. The selection is cleared first, so that a second run
        // with an unchanged name still reloads.
        _produtoSelecionado = null;
        ProdutoSelecionado = ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1;
        // Final state after run start: calibrate, electronics write and restore are disabled and
        // the electronics read is enabled, whatever the field setters enabled earlier.
        HabilitarCalibracao = false;
        HabilitarCalibracaoReal = false;
        HabilitarReal = true;
        HabilitarRestaurar = false;
    }

    /// <summary>
    /// Detaches the handler from the current working copy, so that instance stops calling into this
    /// model after the run.
    /// </summary>
    protected override Task OnRunFinishing()
    {
        ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
        return base.OnRunFinishing();
    }

    /// <summary>
    /// Reads the stored (theoretical) configuration and puts it both in the working copy and in the
    /// snapshot slot at the given index. If the query fails, nothing changes and the warning is
    /// shown.
    /// </summary>
    private async Task ObterConfiguracaoFluxoControlador(IdentidadeComponenteTeorico identidadeComponenteTeorico, int index = 0)
    {
        // Queries by the component's Identidade, while the electronics methods use
        // IdentidadeComponente.
        var consultaControladorFluxo = await Bus.Send(new ObterControladorFluxoTeorico(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, identidadeComponenteTeorico));

        if (consultaControladorFluxo.TryGetValue(out var controladorFluxo, out var aviso))
        {
            // Detach before replacing; otherwise the old copy would keep calling the handler and
            // the new one never would. The working copy and the slot get separate clones, so
            // editing the working copy leaves the restore point intact.
            ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
            ConfiguracaoControladorFluxo = controladorFluxo.Configuracao.Clone();
            listConfiguracaoControladorFluxo[index] = controladorFluxo.Configuracao.Clone();
            ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;

            // A fresh stored load disables calibrate and electronics write and enables the
            // electronics read. HabilitarRestaurar is left as it was.
            HabilitarCalibracao = false;
            HabilitarCalibracaoReal = false;
            HabilitarReal = true;
        }
        else
        {
            // The dialog text is the query result's own ToString().
            await MessageDialog.ShowAsync(consultaControladorFluxo.ToString(), "Erro - Obter Calibracao", EventLevel.Error);
        }
    }

    /// <summary>
    /// Reads the live configuration from the electronics for the selected product into the working
    /// copy and the five fields. The snapshot slot is left untouched, so a restore still returns to
    /// the stored values. If the selected product's IdentidadeComponente is null, or no product
    /// matches the selection, the method returns with no message.
    /// </summary>
    private async Task ObterConfiguracaoFluxoControladorReal()
    {
        // The Count guards on the later branches keep the Produtos indexer in range; product 1
        // needs none once OnRunStarting has run. Example: with Produtos ["A", "B"], selecting "B"
        // fails this test, passes Count > 1 and reads ComponenteTeorico3.
        if (ProdutoSelecionado == Produtos[0])
        {
            if (ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente.IsNull()) return;
            var consultaControladorFluxo = await Bus.Send(new ObterControladorFluxo(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente, false));
            if (consultaControladorFluxo.TryGetValue(out var controladorFluxo, out var aviso))
            {
                ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
                ConfiguracaoControladorFluxo = controladorFluxo.Configuracao.Clone();
                ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
                // A live read enables calibrate and electronics write immediately, even before any
                // edit, and disables another read.
                HabilitarCalibracao = true;
                HabilitarCalibracaoReal = true;
                HabilitarReal = false;

                // Each changed field re-runs HabilitarBotoes, which can override the flags just
                // set. For example, a live PotenciaMinima of 40 with PotenciaMaxima 30 disables
                // calibrate, write and restore again.
                ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
                PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
                PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
                PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
                IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
                ShowPopUpObter?.Execute(null);
            }
            else
            {
                await MessageDialog.ShowAsync(consultaControladorFluxo.ToString(), "Erro - Obter dados da Eletrônica", EventLevel.Error);
            }
        }
        else if (Produtos.Count > 1 && ProdutoSelecionado == Produtos[1])
        {
            // Same steps as product 1, using ComponenteTeorico3.
            if (ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente.IsNull()) return;
            var consultaControladorFluxo = await Bus.Send(new ObterControladorFluxo(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente,false));
            if (consultaControladorFluxo.TryGetValue(out var controladorFluxo, out var aviso))
            {
                ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
                ConfiguracaoControladorFluxo = controladorFluxo.Configuracao.Clone();
                ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
                HabilitarCalibracao = true;
                HabilitarCalibracaoReal = true;
                HabilitarReal = false;

                ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
                PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
                PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
                PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
                IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;

                ShowPopUpObter?.Execute(null);
            }
            else
            {
                await MessageDialog.ShowAsync(consultaControladorFluxo.ToString(), "Erro - Obter dados da Eletrônica", EventLevel.Error);
            }
        }
        else if (Produtos.Count > 2 && ProdutoSelecionado == Produtos[2])
        {
            // Same steps for product 3 and ComponenteTeorico5. This branch is reached only for the
            // Quadruplo identities, the only ones with three products.
            if (ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente.IsNull()) return;
            var consultaControladorFluxo = await Bus.Send(new ObterControladorFluxo(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente,false));
            if (consultaControladorFluxo.TryGetValue(out var controladorFluxo, out var aviso))
            {
                ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
                ConfiguracaoControladorFluxo = controladorFluxo.Configuracao.Clone();
                ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
                HabilitarCalibracao = true;
                HabilitarCalibracaoReal = true;
                HabilitarReal = false;

                ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
                PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
                PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
                PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
                IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;

                ShowPopUpObter?.Execute(null);
            }
            else
            {
                await MessageDialog.ShowAsync(consultaControladorFluxo.ToString(), "Erro - Obter dados da Eletrônica", EventLevel.Error);
            }
        }
    }

    /// <summary>
    /// Copies the five edited fields into the working configuration. Empty fields count as 0.
    /// </summary>
    private void CopiarCamposEditados()
    {
        // Example: PotenciaMinimo 10 with PotenciaMaximo empty passes HabilitarBotoes, yet the
        // configuration receives PotenciaMinima 10 and PotenciaMaxima 0. These assignments go to
        // the subscribed working copy, so any PropertyChanged they raise runs
        // ConfiguracaoControladorFluxo_PropertyChanged before the message is sent.
        ConfiguracaoControladorFluxo.ZonaMorta = new Solribex.Mathematics.Model.Dimensions.Percent(ZonaMorta.GetValueOrDefault());
        ConfiguracaoControladorFluxo.PotenciaInicial = new Solribex.Mathematics.Model.Dimensions.Percent(PotencialInicial.GetValueOrDefault());
        ConfiguracaoControladorFluxo.PotenciaMinima = new Solribex.Mathematics.Model.Dimensions.Percent(PotenciaMinimo.GetValueOrDefault());
        ConfiguracaoControladorFluxo.PotenciaMaxima = new Solribex.Mathematics.Model.Dimensions.Percent(PotenciaMaximo.GetValueOrDefault());
        ConfiguracaoControladorFluxo.IncrementoMaximo = new Solribex.Mathematics.Model.Dimensions.Percent(IncrementalInicial.GetValueOrDefault());
    }

    /// <summary>
    /// Saves the working copy as the selected product's stored configuration and, on success, makes
    /// it the new restore point. Product i maps to ComponenteTeorico1, 3 or 5 by Identidade. A null
    /// identity or an unmatched selection ends the method silently, after the fields are already
    /// copied into the working copy.
    /// </summary>
    private async Task FuncaoSalvarDadosCalibrados()
    {
        CopiarCamposEditados();

        if (ProdutoSelecionado == Produtos[0] && ModeloControlador.DispositivoControlando.ComponenteTeorico1.Identidade != null)
        {
            var salvarConfiguracao = await Bus.Send(new ConfigurarControladorFluxoTeorico(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo,
                ModeloControlador.DispositivoControlando.ComponenteTeorico1.Identidade, ConfiguracaoControladorFluxo));
            // Only Nenhum counts as success. Any other result is shown as an error and leaves the
            // flags as the edit left them.
            if (salvarConfiguracao == AvisosControladorFluxoTeorico.Nenhum)
            {
                // The slot gets a clone so that later edits don't move the restore point. Working
                // copy and slot now agree, so calibrate and restore are disabled and the
                // electronics read is enabled.
                listConfiguracaoControladorFluxo[0] = ConfiguracaoControladorFluxo.Clone();
                HabilitarCalibracao = false;
                HabilitarRestaurar = false;
                HabilitarReal = true;
                ShowPopupCalibrar?.Execute(null);

            }
            else
            {
                await MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Calibracao", EventLevel.Error);
            }
        }
        else if (Produtos.Count > 1 && ProdutoSelecionado == Produtos[1] && ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade != null)
        {
            var salvarConfiguracao = await Bus.Send(new ConfigurarControladorFluxoTeorico(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo,
                ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade, ConfiguracaoControladorFluxo));
            if (salvarConfiguracao == AvisosControladorFluxoTeorico.Nenhum)
            {
                listConfiguracaoControladorFluxo[1] = ConfiguracaoControladorFluxo.Clone();
                HabilitarCalibracao = false;
                HabilitarRestaurar = false;
                HabilitarReal = true;
                ShowPopupCalibrar?.Execute(null);

            }
            else
            {
                await MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Calibracao", EventLevel.Error);
            }
        }
        else if (Produtos.Count > 2 && ProdutoSelecionado == Produtos[2] && ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade != null)
        {
            var salvarConfiguracao = await Bus.Send(new ConfigurarControladorFluxoTeorico(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo,
                ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade, ConfiguracaoControladorFluxo));
            if (salvarConfiguracao == AvisosControladorFluxoTeorico.Nenhum)
            {
                listConfiguracaoControladorFluxo[2] = ConfiguracaoControladorFluxo.Clone();
                HabilitarCalibracao = false;
                HabilitarRestaurar = false;
                HabilitarReal = true;
                ShowPopupCalibrar?.Execute(null);

            }
            else
            {
                await MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Calibracao", EventLevel.Error);
            }
        }
    }

    /// <summary>
    /// Copies the edited fields into the working configuration, as the stored save does, and
    /// writes it straight to the electronics. Unlike the stored save, it does not update the
    /// snapshot.
    /// </summary>
    private async Task FuncaoSalvarDadosCalibradosReal()
    {
        // Copies first, so the working copy carries the edits even when the method then returns
        // without sending.
        CopiarCamposEditados();

        // Product i maps to ComponenteTeorico1, 3 or 5 by IdentidadeComponente, as in
        // ObterConfiguracaoFluxoControladorReal. A null id returns before any message is sent.
        if (ProdutoSelecionado == Produtos[0])
        {
            if (ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente.IsNull()) return;
            var salvarConfiguracao = await Bus.Send(new ConfigurarControladorFluxo(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo,
                    ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente, ConfiguracaoControladorFluxo));
                // On success only HabilitarCalibracaoReal is cleared. HabilitarCalibracao,
                // HabilitarRestaurar and HabilitarReal keep their current values, so the stored
                // save and the restore stay available.
                if (salvarConfiguracao == AvisosControladorFluxo.Nenhum)
                {
                    HabilitarCalibracaoReal = false;
                    ShowPopupCalibrar?.Execute(null);
                }
                else
                {
                    // Re-enabled on failure so the same values can be written again.
                    HabilitarCalibracaoReal = true;
                    await MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Eletronica", EventLevel.Error);
                }
        }
        else if (Produtos.Count > 1 && ProdutoSelecionado == Produtos[1])
        {
            if (ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente.IsNull()) return;
            var salvarConfiguracao = await Bus.Send(new ConfigurarControladorFluxo(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo,
                ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente, ConfiguracaoControladorFluxo));
            if (salvarConfiguracao == AvisosControladorFluxo.Nenhum)
            {
                HabilitarCalibracaoReal = false;
                ShowPopupCalibrar?.Execute(null);
            }
            else
            {
                HabilitarCalibracaoReal = true;
                await MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Eletronica", EventLevel.Error);
            }
        }
        else if (Produtos.Count > 2 && ProdutoSelecionado == Produtos[2])
        {
            if (ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente.IsNull()) return;
            var salvarConfiguracao = await Bus.Send(new ConfigurarControladorFluxo(ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo,
                ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente, ConfiguracaoControladorFluxo));
            if (salvarConfiguracao == AvisosControladorFluxo.Nenhum)
            {
                HabilitarCalibracaoReal = false;
                ShowPopupCalibrar?.Execute(null);
            }
            else
            {
                HabilitarCalibracaoReal = true;
                await MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Eletronica", EventLevel.Error);
            }
        }
    }

    /// <summary>
    /// Discards the selected product's edits by reloading its snapshot slot. This happens only when
    /// RealizarRestauracao is true and the slot and working copy compare different with !=. All
    /// work is synchronous, so it returns an already completed task.
    /// </summary>
    private Task FuncaoRestaurarParametros()
    {
        if (ProdutoSelecionado == Produtos[0])
        {
            if (RealizarRestauracao && listConfiguracaoControladorFluxo[0] != ConfiguracaoControladorFluxo)
            {
                ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
                // Fields are reloaded while the handler is detached, so only HabilitarBotoes runs
                // for them. The flag assignments after it force the restored state.
                // HabilitarCalibracaoReal is not reset, so it keeps whatever HabilitarBotoes gave
                // it.
                ConfiguracaoControladorFluxo = listConfiguracaoControladorFluxo[0].Clone();
                ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
                PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
                PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
                PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
                IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
                ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
                HabilitarCalibracao = false;
                HabilitarReal = true;
                HabilitarRestaurar = false;
            }
        }
        else if (Produtos.Count > 1 && ProdutoSelecionado == Produtos[1])
        {
            if (RealizarRestauracao && listConfiguracaoControladorFluxo[1] != ConfiguracaoControladorFluxo)
            {
                ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
                ConfiguracaoControladorFluxo = listConfiguracaoControladorFluxo[1].Clone();
                ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
                PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
                PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
                PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
                IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
                ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
                HabilitarCalibracao = false;
                HabilitarReal = true;
                HabilitarRestaurar = false;
            }
        }
        else if (Produtos.Count > 2 && ProdutoSelecionado == Produtos[2])
        {
            if (RealizarRestauracao && listConfiguracaoControladorFluxo[2] != ConfiguracaoControladorFluxo)
            {
                ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
                ConfiguracaoControladorFluxo = listConfiguracaoControladorFluxo[2].Clone();
                ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
                PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
                PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
                PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
                IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
                ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
                HabilitarCalibracao = false;
                HabilitarReal = true;
                HabilitarRestaurar = false;
            }
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// Runs for every property change raised by the working copy, including those from
    /// CopiarCamposEditados. Only a PotenciaMinima or PotenciaMaxima change re-checks the range;
    /// any other property reuses the last boolAtivarDuty result.
    /// </summary>
    private void ConfiguracaoControladorFluxo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName is nameof(Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo.PotenciaMinima)
            or nameof(Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxo.Dados.ConfiguracaoControladorFluxo.PotenciaMaxima))
        {
            // The null-conditional makes each comparison false when there is no working copy, so
            // that case counts as valid. Example: minimum 60 and maximum 50 gives 60 > 50, so the
            // three actions are disabled and the method returns with HabilitarReal unchanged.
            if (ConfiguracaoControladorFluxo?.PotenciaMinima.Value < 0 || 
                ConfiguracaoControladorFluxo?.PotenciaMaxima.Value < 0 || 
                ConfiguracaoControladorFluxo?.PotenciaMinima.Value > ConfiguracaoControladorFluxo?.PotenciaMaxima.Value)
            {
                boolAtivarDuty = false;
                HabilitarCalibracao = false;
                HabilitarCalibracaoReal = false;
                HabilitarRestaurar = false;
                return;
            }
            else
            {
                boolAtivarDuty = true;
            }
        }

        // Valid path: same enable rule as HabilitarBotoes, and the electronics read is disabled on
        // either branch.
        if (boolAtivarLpm && boolAtivarDuty)
        {
            HabilitarCalibracao = true;
            HabilitarCalibracaoReal = true;
            HabilitarRestaurar = true;
        }
        else
        {
            HabilitarCalibracao = false;
            HabilitarCalibracaoReal = false;
            HabilitarRestaurar = false;
        }
        HabilitarReal = false;
    }

    #region Change Events
    /// <summary>
    /// Each field's change hook only forwards to HabilitarBotoes.
    /// </summary>
    private void OnZonaMortaChanged()
    {
        HabilitarBotoes();
    }

    /// <summary>
    /// Validity check run on each field change. Only PotenciaMinimo and PotenciaMaximo are tested,
    /// so changes to the other three just re-apply the result. Lifted nullable comparisons are
    /// false when either side is null, so an empty field never fails. With 20 and 80 it passes and
    /// enables calibrate, write and restore; with 80 and 20 it fails.
    /// </summary>
    private void HabilitarBotoes()
    {
        if (PotenciaMinimo < 0 || PotenciaMaximo < 0 || PotenciaMinimo > PotenciaMaximo)
        {
            boolAtivarDuty = false;
            HabilitarCalibracao = false;
            HabilitarCalibracaoReal = false;
            HabilitarRestaurar = false;
            return;
        }
        boolAtivarDuty = true;
        if (boolAtivarLpm && boolAtivarDuty)
        {
            HabilitarCalibracao = true;
            HabilitarCalibracaoReal = true;
            HabilitarRestaurar = true;
        }
        else
        {
            HabilitarCalibracao = false;
            HabilitarCalibracaoReal = false;
            HabilitarRestaurar = false;
        }
        // Reached only on the valid path; an invalid edit returns earlier and leaves HabilitarReal
        // as it was.
        HabilitarReal = false;
    }

    private void OnPotencialInicialChanged()
    {
        HabilitarBotoes();
    }

    private void OnPotenciaMinimoChanged()
    {
        HabilitarBotoes();
    }

    private void OnPotenciaMaximoChanged()
    {
        HabilitarBotoes();
    }
    
    private void OnIncrementalInicialChanged()
    {
        HabilitarBotoes();
    }
    
    /// <summary>
    /// Loads the selected product's snapshot slot into the working copy and fields, discarding
    /// unsaved edits. A name that matches no product leaves the working copy unchanged but still
    /// resets the flags below. Produtos must hold at least one entry, because Produtos[0] is read
    /// unconditionally.
    /// </summary>
    private void OnProdutoSelecionadoChanged()
    {
        if (ProdutoSelecionado == Produtos[0])
        {
            // The handler is detached while the fields reload, so each changed field runs only
            // HabilitarBotoes; afterwards the handler follows the new clone.
            ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
            ConfiguracaoControladorFluxo = listConfiguracaoControladorFluxo[0].Clone();
            ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
            PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
            PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
            PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
            IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
            ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
        }
        else if (Produtos.Count > 1 && ProdutoSelecionado == Produtos[1])
        {
            ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
            ConfiguracaoControladorFluxo = listConfiguracaoControladorFluxo[1].Clone();
            ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
            PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
            PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
            PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
            IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
            ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
        }
        else if (Produtos.Count > 2 && ProdutoSelecionado == Produtos[2])
        {
            ConfiguracaoControladorFluxo.PropertyChanged -= ConfiguracaoControladorFluxo_PropertyChanged;
            ConfiguracaoControladorFluxo = listConfiguracaoControladorFluxo[2].Clone();
            ZonaMorta = ConfiguracaoControladorFluxo.ZonaMorta.Value;
            PotencialInicial = ConfiguracaoControladorFluxo.PotenciaInicial.Value;
            PotenciaMinimo = ConfiguracaoControladorFluxo.PotenciaMinima.Value;
            PotenciaMaximo = ConfiguracaoControladorFluxo.PotenciaMaxima.Value;
            IncrementalInicial = ConfiguracaoControladorFluxo.IncrementoMaximo.Value;
            ConfiguracaoControladorFluxo.PropertyChanged += ConfiguracaoControladorFluxo_PropertyChanged;
        }
        // Overrides what HabilitarBotoes set for calibrate and write, and re-enables the
        // electronics read. HabilitarRestaurar is not reset here, so after a switch it keeps the
        // last HabilitarBotoes result or its earlier value.
        HabilitarCalibracao = false;
        HabilitarCalibracaoReal = false;
        HabilitarReal = true;
    }
    #endregion
    #endregion
}
