namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;


using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Framework.Messages;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Maquina.Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental;
using Solribex.Presentation.View;
using Dados = Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using DadosControlador = Embarcado.Componentes.Mensagens.ModuloFrequencia.ControladoresFluxoIncremental.Dados;
using Mensagens = Solribex.Maquina.Embarcado.ComponentesTeorico.Mensagens;
using Solribex.Validation;


/// <summary>
/// Implementa a viewmodel da janela de configuração do controlador de pulverização
/// </summary>
public class ModeloApresentacaoConfiguracaoControladorFluxoIncremental : ModeloApresentacaoControladorLiquidoIdentidade
{
    #region Campos

    /// <summary>
    /// Identidade do tipo do controlador de pulverização
    /// </summary>
    private IdentidadeTipoControladorPulverizacao identidade = default!;


    /// <summary>
    /// Comando executado para mostrar o PopupRestaurar
    /// </summary>
    private ICommand? showPopupRestaurar;

    /// <summary>
    /// Comando executado para mostrar o PopupCalibrar
    /// </summary>
    private ICommand? showPopupCalibrar;

    /// <summary>
    /// Comando executado para mostrar o PopupObter
    /// </summary>
    private ICommand? showPopUpObter;

    /// <summary>
    /// Comando executado para realizar a calibração do fluxo
    /// </summary>
    private ICommand? comandoCalibrarFluxo;

    /// <summary>
    /// Comando executado para restaurar configuração da calibração realizada
    /// </summary>
    private ICommand? comandoRestaurar;

    /// <summary>
    /// Comando executado para obter a configuração do fluxo incremental do controlador/eletrônica
    /// </summary>
    private ICommand? comandoObterReal;

    /// <summary>
    /// Comando executado para realizar a calibração do fluxo
    /// </summary>
    private ICommand? comandoAlterarReal;

    /// <summary>
    /// true para realizar a restauração
    /// </summary>
    private bool realizarRestauracao;

    /// <summary>
    /// Habilita a calibração
    /// </summary>
    private bool habilitarCalibracao;

    /// <summary>
    /// Habilita a calibração
    /// </summary>
    private bool habilitarCalibracaoReal;

    /// <summary>
    /// Habilita a calibração
    /// </summary>
    private bool habilitarReal;

    /// <summary>
    /// Habilita restaurar os parâmetros antigos
    /// </summary>
    private bool habilitarRestaurar;

    /// <summary>
    /// Configuração sendo exibida na janela
    /// </summary>
    private ConfiguracaoControladorFluxoIncremental configuracaoControladorFluxoIncremental = new();

    #endregion

    #region Construtores

    /// <summary>
    /// Inicializa uma nova instância da classe <see cref="ModeloApresentacaoConfiguracaoControladorFluxoIncremental" />
    /// </summary>
    /// <param name="bus">Barramento de mensagens do modelo de aplicação</param>
    /// <param name="messageDialog">MessageDialog desta janela</param>
    /// <param name="synchronizationContext">SynchronizationContext usado na sincronização</param>
    /// <param name="navigationController">Controlador de navegação entre janelas</param>
    public ModeloApresentacaoConfiguracaoControladorFluxoIncremental(Bus bus, MessageDialog messageDialog, SynchronizationContext synchronizationContext, NavigationController navigationController)
            : base(bus, messageDialog, synchronizationContext, navigationController)
    {
        this.ConfiguracaoControladorFluxoIncremental = new();

        this.ComandoAlterarReal = new SynchronizedCommand(this.FuncaoSalvarDadosCalibradosReal);
        this.ComandoObterReal = new SynchronizedCommand(this.ObterConfiguracaoFluxoIncrementalControladorReal);
        this.ComandoCalibrarFluxo = new SynchronizedCommand(this.FuncaoSalvarDadosCalibrados);
        this.ComandoRestaurar = new SynchronizedCommand(this.FuncaoRestaurarParametros);
    }

    #endregion

    #region Propriedades

    /// <summary>
    /// Lê ou modifica o comando executado para mostrar o PopupRestaurar
    /// </summary>
    public ICommand? ShowPopupRestaurar
    {
        get => this.showPopupRestaurar;
        set
        {
            if (Equals(this.showPopupRestaurar, value))
                return;

            this.showPopupRestaurar = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica o comando executado para mostrar o PopupCalibrar
    /// </summary>
    public ICommand? ShowPopupCalibrar
    {
        get => this.showPopupCalibrar;
        set
        {
            if (Equals(this.showPopupCalibrar, value))
                return;

            this.showPopupCalibrar = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica o comando executado para mostrar o PopupObter
    /// </summary>
    public ICommand? ShowPopUpObter
    {
        get => this.showPopUpObter;
        set
        {
            if (Equals(this.showPopUpObter, value))
                return;

            this.showPopUpObter = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica o comando executado para realizar a calibração do fluxo
    /// </summary>
    public ICommand? ComandoCalibrarFluxo
    {
        get => this.comandoCalibrarFluxo;
        set
        {
            if (Equals(this.comandoCalibrarFluxo, value))
                return;

            this.comandoCalibrarFluxo = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica o comando executado para restaurar configuração da calibração realizada
    /// </summary>
    public ICommand? ComandoRestaurar
    {
        get => this.comandoRestaurar;
        set
        {
            if (Equals(this.comandoRestaurar, value))
                return;

            this.comandoRestaurar = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica o comando executado para obter a configuração do fluxo incremental do controlador/eletrônica
    /// </summary>
    public ICommand? ComandoObterReal
    {
        get => this.comandoObterReal;
        set
        {
            if (Equals(this.comandoObterReal, value))
                return;

            this.comandoObterReal = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica o comando executado para realizar a calibração do fluxo
    /// </summary>
    public ICommand? ComandoAlterarReal
    {
        get => this.comandoAlterarReal;
        set
        {
            if (Equals(this.comandoAlterarReal, value))
                return;

            this.comandoAlterarReal = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lê ou modifica se deve ou não realizar a restauração
    /// </summary>
    public bool RealizarRestauracao
    {
        get => this.realizarRestauracao;
        set
        {
            if (this.realizarRestauracao == value)
                return;

            this.realizarRestauracao = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Incializa ou lê se a calibração está habilitada
    /// </summary>
    public bool HabilitarCalibracao
    {
        get => this.habilitarCalibracao;
        private set
        {
            if (this.habilitarCalibracao == value)
                return;

            this.habilitarCalibracao = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Inicializa ou lê se a calibração real está habilitada
    /// </summary>
    public bool HabilitarCalibracaoReal
    {
        get => this.habilitarCalibracaoReal;
        private set
        {
            if (this.habilitarCalibracaoReal == value)
                return;

            this.habilitarCalibracaoReal = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Incializa ou lê se a calibração está habilitada
    /// </summary>
    public bool HabilitarReal
    {
        get => this.habilitarReal;
        private set
        {
            if (this.habilitarReal == value)
                return;

            this.habilitarReal = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Incializa ou lê se a calibração está habilitada
    /// </summary>
    public bool HabilitarRestaurar
    {
        get => this.habilitarRestaurar;
        private set
        {
            if (this.habilitarRestaurar == value)
                return;

            this.habilitarRestaurar = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Lista com produtos que estão passando pelo controlador
    /// </summary>
    public ObservableCollection<string> Produtos { get; } = new();

    /// <summary>
    /// Inicializa ou lê o produto selecionado
    /// </summary>
    public string ProdutoSelecionado
    {
        get => this.produtoSelecionado;
        set
        {
            // The ordinal comparison means names that differ only in case count as different
            // products.
            if (string.Equals(this.produtoSelecionado, value, StringComparison.Ordinal))
                return;

            this.produtoSelecionado = value;

            // This runs before OnPropertyChanged, so the configuration has already been swapped
            // when the view reacts to the new selection.
            this.OnProdutoSelecionadoChanged();
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Incializa ou lê as informações do controlador de pulverização
    /// </summary>
    public ConfiguracaoControladorFluxoIncremental ConfiguracaoControladorFluxoIncremental
    {
        get => this.configuracaoControladorFluxoIncremental;
        set
        {
            if (Equals(this.configuracaoControladorFluxoIncremental, value))
                return;

            this.configuracaoControladorFluxoIncremental = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Both pairs start as valid, so the first valid edit of either pair enables saving, even if
    /// the other pair was never checked.
    /// </summary>
    private bool boolAtivarDuty = true;
    private bool boolAtivarLpm = true;
    private List<ConfiguracaoControladorFluxoIncremental> listConfiguracaoControladorFluxoIncremental = new List<ConfiguracaoControladorFluxoIncremental>();
    private string produtoSelecionado = string.Empty;

    #endregion

    #region Métodos
    /// <summary>
    /// Executado quando a janela inicia seu ciclo de vida
    /// </summary>
    /// <param name="input">Identidade da janela</param>
    protected override async Task OnRunStarting(IdentidadeTipoControladorPulverizacao input)
    {
        await base.OnRunStarting(input).WithSync();

        Requires.NotNull(this.ModeloControlador, nameof(this.ModeloControlador));
        this.Produtos.Clear();
        this.Produtos.Add(this.ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1);
        this.listConfiguracaoControladorFluxoIncremental.Clear();
        // The list index matches the position in Produtos. Index 0 is ComponenteTeorico1, index 1
        // is ComponenteTeorico3 and index 2 is ComponenteTeorico5. Keep the two lists the same
        // length so the index lookups stay in range.
        this.listConfiguracaoControladorFluxoIncremental.Add(new ConfiguracaoControladorFluxoIncremental());
        // Obter os métodos de configuração assim que inicializar
        await this.ObterConfiguracaoFluxoIncrementalControlador(this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.Identidade).WithSync();

        this.identidade = input;
        // The two- and three-front types add a single second product, read from
        // ComponenteTeorico3.
        if (this.identidade is IdentidadeTipoControladorPulverizacao.Pulverizacao2Frentes or IdentidadeTipoControladorPulverizacao.Pulverizacao3Frentes)
        {
            this.Produtos.Add(this.ModeloControlador.Parametros.NomeProdutoP2 ?? StringsLiquido.Produto2);
            this.listConfiguracaoControladorFluxoIncremental.Add(new ConfiguracaoControladorFluxoIncremental());
            await this.ObterConfiguracaoFluxoIncrementalControlador(this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade, 1).WithSync();
        }

        // The simplified two- and three-front types add both a second and a third product, read
        // from ComponenteTeorico3 and ComponenteTeorico5.
        if (this.identidade is IdentidadeTipoControladorPulverizacao.Pulverizacao2FrentesSimplicado or IdentidadeTipoControladorPulverizacao.Pulverizacao3FrentesSimplicado)
        {
            this.Produtos.Add(this.ModeloControlador.Parametros.NomeProdutoP2 ?? StringsLiquido.Produto2);
            this.Produtos.Add(this.ModeloControlador.Parametros.NomeProdutoP3 ?? StringsLiquido.Produto3);
            this.listConfiguracaoControladorFluxoIncremental.Add(new ConfiguracaoControladorFluxoIncremental());
            this.listConfiguracaoControladorFluxoIncremental.Add(new ConfiguracaoControladorFluxoIncremental());
            await this.ObterConfiguracaoFluxoIncrementalControlador(this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade, 1).WithSync();
            await this.ObterConfiguracaoFluxoIncrementalControlador(this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade, 2).WithSync();
        }
        // Each load above replaces the displayed configuration, so the last product loaded would
        // otherwise be on screen. Selecting the first product swaps the display back to slot 0.
        // This only fires if the name differs from the current selection, so the selection is
        // cleared first; a second run with an unchanged name then still reloads.
        this.produtoSelecionado = null;
        this.ProdutoSelecionado = this.ModeloControlador.Parametros.NomeProdutoP1 ?? StringsLiquido.Produto1;
        // These flags are set after the selection so they are the final state regardless of what
        // the loads and the selection change left. Saving is disabled until the operator edits or
        // fetches live values, and fetching live values is enabled.
        this.HabilitarCalibracao = false;
        this.HabilitarCalibracaoReal = false;
        this.HabilitarReal = true;
        this.HabilitarRestaurar = false;
    }

    /// <summary>
    /// Realiza as operações necessárias antes do ciclo de vida da janela ser finalizado
    /// </summary>
    protected override Task OnRunFinishing()
    {
        // Detach from the displayed configuration when the window closes so the instance no longer
        // calls back into this model.
        this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
        return base.OnRunFinishing();
    }

    /// <summary>
    /// Envia a mensagem para obter as configurações do controlador
    /// </summary>
    /// <param name="identidadeComponenteTeorico">Identidade do componente que contém a calibração do controlador</param>
    /// <param name="index">Índice o qual deve ser armazenado na lista de configurações de controlador</param>
    private async Task ObterConfiguracaoFluxoIncrementalControlador(Solribex.Maquina.Mensagens.ModuloEmbarcado.ComponentesTeorico.Dados.IdentidadeComponenteTeorico identidadeComponenteTeorico, int index = 0)
    {
        // This queries the saved configuration of the component, not the live device. A failed
        // query shows its warning and leaves the current display and flags unchanged.
        var consultaControladorFluxoIncremental = await this.Bus.Send(new ObterControladorFluxoIncrementalTeorico(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, identidadeComponenteTeorico)).WithSync();
        if (consultaControladorFluxoIncremental.TryGetValue(out Dados.ControladorFluxoIncrementalTeorico? controladorFluxoIncrementalTeorico, out Dados.AvisosControladorFluxoIncrementalTeorico aviso))
        {
            // Detach the handler from the outgoing instance before the property is replaced.
            // Otherwise edits to a configuration no longer shown would still toggle the enable
            // flags, and the old instance would stay referenced by this model.
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
            // The displayed configuration and the stored snapshot are two separate clones. Editing
            // the screen therefore never changes the snapshot that restore and product switching
            // read back.
            this.ConfiguracaoControladorFluxoIncremental = controladorFluxoIncrementalTeorico.Configuracao.Clone();
            // The slot at index must already exist. OnRunStarting adds an empty configuration to
            // the list before each call. If the query fails, the slot keeps that empty
            // configuration.
            this.listConfiguracaoControladorFluxoIncremental[index] = controladorFluxoIncrementalTeorico.Configuracao.Clone();
            // Attach only after the new instance is in place, so assigning the property does not
            // run the validation handler.
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
            this.HabilitarCalibracao = false;
            this.HabilitarCalibracaoReal = false;
            this.HabilitarReal = true;
        }
        else
        {
            await this.MessageDialog.ShowAsync(consultaControladorFluxoIncremental.ToString(), "Erro - Obter Calibracao", EventLevel.Error).WithSync();
        }
    }
    /// <summary>
    /// Envia a mensagem para obter as configurações do controlador do controlador real
    /// </summary>
    private async Task ObterConfiguracaoFluxoIncrementalControladorReal()
    {
        // This relies on OnRunStarting having filled Produtos. Each branch reads the live
        // controller through IdentidadeComponente of the component mapped to that product.
        if (this.ProdutoSelecionado == this.Produtos[0])
        {
            // Validação para caso ocorra modificação em disposito controlando sem ocorrer atualização na view
            if (this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente.IsNull())
                return;

            // This asks the physical electronics, unlike
            // ObterConfiguracaoFluxoIncrementalControlador, which reads the saved configuration.
            var consultaControladorFluxoIncremental = await this.Bus.Send(new ObterControladorFluxoIncremental(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente)).WithSync();
            if (consultaControladorFluxoIncremental.TryGetValue(out DadosControlador.ControladorFluxoIncremental? controladorFluxoIncremental, out DadosControlador.AvisosControladorFluxoIncremental aviso))
            {
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                // The live values replace only the display. The stored snapshot stays as the saved
                // configuration, so restore still returns to the saved values.
                this.ConfiguracaoControladorFluxoIncremental = controladorFluxoIncremental.Configuracao.Clone();
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                // Live values can be saved or sent straight away, and fetching again is disabled
                // until a save, restore or product switch.
                this.HabilitarCalibracao = true;
                this.HabilitarCalibracaoReal = true;
                this.HabilitarReal = false;
                // The popup is shown only after a successful read. A failure shows the warning
                // text in a dialog instead.
                this.ShowPopUpObter?.Execute(null!);
            }
            else
            {
                await this.MessageDialog.ShowAsync(consultaControladorFluxoIncremental.ToString(), "Erro - Obter dados da Eletrônica", EventLevel.Error).WithSync();
            }
        }
        else if (this.Produtos.Count > 1 && this.ProdutoSelecionado == this.Produtos[1])
        {
            // Validação para caso ocorra modificação em disposito controlando sem ocorrer atualização na view
            if (this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente.IsNull())
                return;

            var consultaControladorFluxoIncremental = await this.Bus.Send(new ObterControladorFluxoIncremental(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente)).WithSync();
            if (consultaControladorFluxoIncremental.TryGetValue(out DadosControlador.ControladorFluxoIncremental? controladorFluxoIncremental, out DadosControlador.AvisosControladorFluxoIncremental aviso))
            {
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.ConfiguracaoControladorFluxoIncremental = controladorFluxoIncremental.Configuracao.Clone();
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.HabilitarCalibracao = true;
                this.HabilitarCalibracaoReal = true;
                this.HabilitarReal = false;
                this.ShowPopUpObter?.Execute(null!);
            }
            else
            {
                await this.MessageDialog.ShowAsync(consultaControladorFluxoIncremental.ToString(), "Erro - Obter dados da Eletrônica", EventLevel.Error).WithSync();
            }
        }
        else if (this.Produtos.Count > 2 && this.ProdutoSelecionado == this.Produtos[2])
        {
            // Validação para caso ocorra modificação em disposito controlando sem ocorrer atualização na view
            if (this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente.IsNull())
                return;

            var consultaControladorFluxoIncremental = await this.Bus.Send(new ObterControladorFluxoIncremental(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente)).WithSync();
            if (consultaControladorFluxoIncremental.TryGetValue(out DadosControlador.ControladorFluxoIncremental? controladorFluxoIncremental, out DadosControlador.AvisosControladorFluxoIncremental aviso))
            {
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.ConfiguracaoControladorFluxoIncremental = controladorFluxoIncremental.Configuracao.Clone();
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.HabilitarCalibracao = true;
                this.HabilitarCalibracaoReal = true;
                this.HabilitarReal = false;
                this.ShowPopUpObter?.Execute(null!);
            }
            else
            {
                await this.MessageDialog.ShowAsync(consultaControladorFluxoIncremental.ToString(), "Erro - Obter dados da Eletrônica", EventLevel.Error).WithSync();
            }
        }
    }

    /// <summary>
    /// Envia a mensagem para salvar os dados calibrados
    /// </summary>
    private async Task FuncaoSalvarDadosCalibrados()
    {
        // Each branch is taken only when the mapped component has an Identidade. With none,
        // nothing is sent and no message is shown.
        if (this.ProdutoSelecionado == this.Produtos[0] && this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.Identidade != null)
        {
            // The displayed instance itself is sent to the save request, not a copy.
            var salvarConfiguracao = await this.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.Identidade, this.ConfiguracaoControladorFluxoIncremental)).WithSync();
            if (salvarConfiguracao == Dados.AvisosControladorFluxoIncrementalTeorico.Sucesso)
            {
                // The snapshot is updated only on Sucesso, so after a failed save restore still
                // returns to the last saved values.
                this.listConfiguracaoControladorFluxoIncremental[0] = this.ConfiguracaoControladorFluxoIncremental.Clone();
                // Saving to the device stays enabled after a saved calibration, because
                // HabilitarCalibracaoReal is not cleared here.
                this.HabilitarCalibracao = false;
                this.HabilitarReal = true;
                this.HabilitarRestaurar = false;
                this.ShowPopupCalibrar?.Execute(null!);
            }
            else
            {
                await this.MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Calibracao", EventLevel.Error).WithSync();
            }
        }
        else if (this.Produtos.Count > 1 && this.ProdutoSelecionado == this.Produtos[1] && this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade != null)
        {
            var salvarConfiguracao = await this.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.Identidade, this.ConfiguracaoControladorFluxoIncremental)).WithSync();
            if (salvarConfiguracao == Dados.AvisosControladorFluxoIncrementalTeorico.Sucesso)
            {
                this.listConfiguracaoControladorFluxoIncremental[1] = this.ConfiguracaoControladorFluxoIncremental.Clone();
                this.HabilitarCalibracao = false;
                this.HabilitarReal = true;
                this.HabilitarRestaurar = false;
                this.ShowPopupCalibrar?.Execute(null!);
            }
            else
            {
                await this.MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Calibracao", EventLevel.Error).WithSync();
            }
        }
        else if (this.Produtos.Count > 2 && this.ProdutoSelecionado == this.Produtos[2] && this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade != null)
        {
            var salvarConfiguracao = await this.Bus.Send(new ConfigurarControladorFluxoIncrementalTeorico(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.Identidade, this.ConfiguracaoControladorFluxoIncremental)).WithSync();
            if (salvarConfiguracao == Dados.AvisosControladorFluxoIncrementalTeorico.Sucesso)
            {
                this.listConfiguracaoControladorFluxoIncremental[2] = this.ConfiguracaoControladorFluxoIncremental.Clone();
                this.HabilitarCalibracao = false;
                this.HabilitarReal = true;
                this.HabilitarRestaurar = false;
                this.ShowPopupCalibrar?.Execute(null!);
            }
            else
            {
                await this.MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Calibracao", EventLevel.Error).WithSync();
            }
        }
    }
    /// <summary>
    /// Envia a mensagem para salvar os dados calibrados
    /// </summary>
    private async Task FuncaoSalvarDadosCalibradosReal()
    {
        if (this.ProdutoSelecionado == this.Produtos[0])
        {
            // Validação para caso ocorra modificação em disposito controlando sem ocorrer atualização na view
            if (this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente.IsNull())
                return;

            // This sends the displayed values to the electronics. The stored snapshot is not
            // updated, so restore still returns to the saved configuration.
            var salvarConfiguracao = await this.Bus.Send(new ConfigurarControladorFluxoIncremental(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico1.IdentidadeComponente, this.ConfiguracaoControladorFluxoIncremental)).WithSync();
            if (salvarConfiguracao == DadosControlador.AvisosControladorFluxoIncremental.Sucesso)
            {
                this.HabilitarCalibracaoReal = false;
                this.ShowPopupCalibrar?.Execute(null!);
            }
            else
            {
                // After a failure, sending stays enabled so the operator can retry with the same
                // values.
                this.HabilitarCalibracaoReal = true;
                await this.MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Eletronica", EventLevel.Error).WithSync();
            }
        }
        else if (this.Produtos.Count > 1 && this.ProdutoSelecionado == this.Produtos[1])
        {
            // Validação para caso ocorra modificação em disposito controlando sem ocorrer atualização na view
            if (this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente.IsNull())
                return;

            var salvarConfiguracao = await this.Bus.Send(new ConfigurarControladorFluxoIncremental(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico3.IdentidadeComponente, this.ConfiguracaoControladorFluxoIncremental)).WithSync();
            if (salvarConfiguracao == DadosControlador.AvisosControladorFluxoIncremental.Sucesso)
            {
                this.HabilitarCalibracaoReal = false;
                this.ShowPopupCalibrar?.Execute(null!);
            }
            else
            {
                this.HabilitarCalibracaoReal = true;
                await this.MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Eletronica", EventLevel.Error).WithSync();
            }
        }
        else if (this.Produtos.Count > 2 && this.ProdutoSelecionado == this.Produtos[2])
        {
            // Validação para caso ocorra modificação em disposito controlando sem ocorrer atualização na view
            if (this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente.IsNull())
                return;

            var salvarConfiguracao = await this.Bus.Send(new ConfigurarControladorFluxoIncremental(this.ModeloControlador.SessaoDoDispositivo.Identidade.IdentidadeDispositivo, this.ModeloControlador.DispositivoControlando.ComponenteTeorico5.IdentidadeComponente, this.ConfiguracaoControladorFluxoIncremental)).WithSync();
            if (salvarConfiguracao == DadosControlador.AvisosControladorFluxoIncremental.Sucesso)
            {
                this.HabilitarCalibracaoReal = false;
                this.ShowPopupCalibrar?.Execute(null!);
            }
            else
            {
                this.HabilitarCalibracaoReal = true;
                await this.MessageDialog.ShowAsync(salvarConfiguracao.ToString(), "Erro - Salvar Eletronica", EventLevel.Error).WithSync();
            }
        }
    }

    /// <summary>
    /// Envia a mensagem para restaurar os parâmetros da página
    /// </summary>
    private Task FuncaoRestaurarParametros()
    {
        // Restoring only happens when RealizarRestauracao is true. That flag is set from outside
        // this model, and nothing here resets it.
        if (this.ProdutoSelecionado == this.Produtos[0])
        {
            // The cast to object makes this a reference comparison, not a comparison of values.
            if (this.RealizarRestauracao is true && (object)this.listConfiguracaoControladorFluxoIncremental[0] != this.ConfiguracaoControladorFluxoIncremental)
            {
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                // The display is replaced with a fresh clone of the snapshot, so later edits do
                // not touch the snapshot. All flags return to the state they have right after
                // loading.
                this.ConfiguracaoControladorFluxoIncremental = this.listConfiguracaoControladorFluxoIncremental[0].Clone();
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.HabilitarCalibracao = false;
                this.HabilitarCalibracaoReal = false;
                this.HabilitarReal = true;
                this.HabilitarRestaurar = false;
            }
        }
        else if (this.Produtos.Count > 1 && this.ProdutoSelecionado == this.Produtos[1])
        {
            if (this.RealizarRestauracao is true && (object)this.listConfiguracaoControladorFluxoIncremental[1] != this.ConfiguracaoControladorFluxoIncremental)
            {
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.ConfiguracaoControladorFluxoIncremental = this.listConfiguracaoControladorFluxoIncremental[1].Clone();
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.HabilitarCalibracao = false;
                this.HabilitarCalibracaoReal = false;
                this.HabilitarReal = true;
                this.HabilitarRestaurar = false;
            }
        }
        else if (this.Produtos.Count > 2 && this.ProdutoSelecionado == this.Produtos[2])
        {
            if (this.RealizarRestauracao is true && (object)this.listConfiguracaoControladorFluxoIncremental[2] != this.ConfiguracaoControladorFluxoIncremental)
            {
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.ConfiguracaoControladorFluxoIncremental = this.listConfiguracaoControladorFluxoIncremental[2].Clone();
                this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
                this.HabilitarCalibracao = false;
                this.HabilitarCalibracaoReal = false;
                this.HabilitarReal = true;
                this.HabilitarRestaurar = false;
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Evento chamado ao ocorrer modificação das propriedades ConfiguracaoControladorFluxoIncremental
    /// </summary>
    /// <param name="sender">Responsável por emitir este evento</param>
    /// <param name="e">Evento emitido</param>
    private void ConfiguracaoControladorFluxoIncremental_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        //LPM Setpoit Min e Max
        if (e.PropertyName == nameof(this.ConfiguracaoControladorFluxoIncremental.LpmSetPointMin) || e.PropertyName == nameof(this.ConfiguracaoControladorFluxoIncremental.LpmSetPointMax))
        {
            // Null-conditional comparisons against null are false, so a null configuration passes
            // this check. A minimum equal to the maximum is accepted, for example 5 and 5. A
            // minimum of 6 with a maximum of 5 is rejected.
            if (this.ConfiguracaoControladorFluxoIncremental?.LpmSetPointMin < 0 || this.ConfiguracaoControladorFluxoIncremental?.LpmSetPointMax < 0 || this.ConfiguracaoControladorFluxoIncremental?.LpmSetPointMin > this.ConfiguracaoControladorFluxoIncremental?.LpmSetPointMax)
            {
                // The early return leaves HabilitarReal unchanged, so an invalid edit does not by
                // itself disable fetching live values.
                this.boolAtivarLpm = false;
                this.HabilitarCalibracao = false;
                this.HabilitarCalibracaoReal = false;
                this.HabilitarRestaurar = false;
                return;
            }
            // Each pair keeps its own result so the final check can combine them. An edit to the
            // Duty pair re-enables saving only if the Lpm pair was last found valid, and the
            // reverse.
            this.boolAtivarLpm = true;
        }

        // Duty Cycle Min e Max
        else if (e.PropertyName == nameof(this.ConfiguracaoControladorFluxoIncremental.DutyMin) || e.PropertyName == nameof(this.ConfiguracaoControladorFluxoIncremental.DutyMax))
        {
            if (this.ConfiguracaoControladorFluxoIncremental?.DutyMin < 0 || this.ConfiguracaoControladorFluxoIncremental?.DutyMax < 0 || this.ConfiguracaoControladorFluxoIncremental?.DutyMin > this.ConfiguracaoControladorFluxoIncremental?.DutyMax)
            {
                this.boolAtivarDuty = false;
                this.HabilitarCalibracao = false;
                this.HabilitarCalibracaoReal = false;
                this.HabilitarRestaurar = false;
                return;
            }
            this.boolAtivarDuty = true;
        }

        // This line is also reached when any other property changes, which re-applies the combined
        // result of the last pair checks.
        if (this.boolAtivarLpm is true && this.boolAtivarDuty is true)
        {
            this.HabilitarCalibracao = true;
            this.HabilitarCalibracaoReal = true;
            this.HabilitarRestaurar = true;
        }
        else
        {
            this.HabilitarCalibracao = false;
            this.HabilitarCalibracaoReal = false;
            this.HabilitarRestaurar = false;
        }

        // After any edit that is not rejected above, fetching live values is disabled so the
        // edited values cannot be overwritten before a save or restore.
        this.HabilitarReal = false;
    }

    /// <summary>
    /// Executado ao alterar o produto a ser calibrado o fluxo
    /// </summary>
    private void OnProdutoSelecionadoChanged()
    {
        // Products are matched by display name, so if two products share a name the first branch
        // always wins. The display is replaced with a clone of the stored snapshot, so unsaved
        // edits to the previous product are discarded.
        if (this.ProdutoSelecionado == this.Produtos[0])
        {
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
            this.ConfiguracaoControladorFluxoIncremental = this.listConfiguracaoControladorFluxoIncremental[0].Clone();
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
        }
        else if (this.Produtos.Count > 1 && this.ProdutoSelecionado == this.Produtos[1])
        {
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
            this.ConfiguracaoControladorFluxoIncremental = this.listConfiguracaoControladorFluxoIncremental[1].Clone();
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
        }
        else if (this.Produtos.Count > 2 && this.ProdutoSelecionado == this.Produtos[2])
        {
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged -= this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
            this.ConfiguracaoControladorFluxoIncremental = this.listConfiguracaoControladorFluxoIncremental[2].Clone();
            this.ConfiguracaoControladorFluxoIncremental.PropertyChanged += this.ConfiguracaoControladorFluxoIncremental_PropertyChanged;
        }
        // After a product switch, saving stays off until an edit passes validation.
        // HabilitarRestaurar is left as it was.
        this.HabilitarCalibracao = false;
        this.HabilitarCalibracaoReal = false;
        this.HabilitarReal = true;
    }
    #endregion
}
