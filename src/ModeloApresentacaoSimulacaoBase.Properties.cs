/*
 * Exposes the bindable state of the simulation screen. Each setter returns early on an unchanged
 * value, stores the new one, runs the matching On...Changed handler where one exists, and then
 * raises the property change. Because the handler runs first, bindings see recomputed flags and
 * clamped values by the time they are notified. The commands are assigned once in the constructor.
 * Products, the selected product, the section list and the controller model have private setters
 * and are filled during run start.
 */
using System.Collections.ObjectModel;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public abstract partial class ModeloApresentacaoSimulacaoBase
{
    /// <summary>
    /// Adds 0.5 km/h to VelocidadeSimulada, whose handler clamps at 99.9.
    /// </summary>
    public System.Windows.Input.ICommand ComandoIncrementarVelocidade { get; }
    
    /// <summary>
    /// Subtracts 0.5 km/h, clamped at 0 by the speed handler.
    /// </summary>
    public System.Windows.Input.ICommand ComandoDecrementarVelocidade { get; }
    
    public System.Windows.Input.ICommand ComandoAlterarDose { get; }
    
    public System.Windows.Input.ICommand ComandoAlterarVazaoMinima { get; }
    
    /// <summary>
    /// Confirms, stores and persists the selected product's minimum flow.
    /// </summary>
    public System.Windows.Input.ICommand ComandoSalvarVazaoMinima { get; }
    
    public System.Windows.Input.ICommand ComandoAlterarVazaoMaxima { get; }

    /// <summary>
    /// Flips Status and opens or closes every section of the screen with it.
    /// </summary>
    public System.Windows.Input.ICommand ComandoAlterarStatusTodasSecoes { get; } 

    /// <summary>
    /// Takes the zero-based section index as its parameter and ignores invalid ones.
    /// </summary>
    public System.Windows.Input.ICommand ComandoAlterarStatusSecao { get; }

    /// <summary>
    /// Its parameter must be a SimulacaoProduto; the constructor's cast throws for anything else.
    /// </summary>
    public System.Windows.Input.ICommand ComandoAlterarLpmFluxo { get; } 
    
    /// <summary>
    /// Accepts either a product, for its general valve, or a section of the selected product.
    /// </summary>
    public System.Windows.Input.ICommand ComandoAlterarStatusValvula { get; } 

    /// <summary>
    /// Changing this recomputes product switching, manual button and power button flags before
    /// notifying.
    /// </summary>
    public bool Status
    {
        get => status;
        set
        {
            if (status == value) return;
            status = value;
            OnStatusChanged();
            OnPropertyChanged(nameof(Status));
        }
    }

    /// <summary>
    /// Plain stored width; no handler runs when it changes.
    /// </summary>
    public double Largura
    {
        get => largura;
        set
        {
            if (largura == value) return;
            largura = value;
            OnPropertyChanged(nameof(Largura));
        }
    }
    
    /// <summary>
    /// Changing this recomputes the power buttons and, on leaving manual mode, resends the
    /// product's power.
    /// </summary>
    public bool Manual
    {
        get => manual;
        set
        {
            if (manual == value) return;
            manual = value;
            OnManualChanged();
            OnPropertyChanged(nameof(Manual));
        }
    }
    
    public bool HabilitaBotaoManual
    {
        get => habilitaBotaoManual;
        set
        {
            if (habilitaBotaoManual == value) return;
            habilitaBotaoManual = value;
            OnPropertyChanged(nameof(HabilitaBotaoManual));
        }
    }

    /// <summary>
    /// Each transition starts a send: true sends +80 % and false sends zero after a 400 ms wait.
    /// </summary>
    public bool IncrementarPotenciaPressionado
    {
        get => incrementarPotenciaPressionado;
        set
        {
            if (incrementarPotenciaPressionado == value) return;
            incrementarPotenciaPressionado = value;
            OnIncrementarPotenciaPressionadoChanged();
            OnPropertyChanged(nameof(IncrementarPotenciaPressionado));
        }
    }

    /// <summary>
    /// Same as the increment flag, but a press sends -80 %.
    /// </summary>
    public bool DecrementarPotenciaPressionado
    {
        get => decrementarPotenciaPressionado;
        set
        {
            if (decrementarPotenciaPressionado == value) return;
            decrementarPotenciaPressionado = value;
            OnDecrementarPotenciaPressionadoChanged();
            OnPropertyChanged(nameof(DecrementarPotenciaPressionado));
        }
    }
    
    public bool HabilitaDecrementoPotencia
    {
        get => habilitaDecrementoPotencia;
        set
        {
            if (habilitaDecrementoPotencia == value) return;
            habilitaDecrementoPotencia = value;
            OnPropertyChanged(nameof(HabilitaDecrementoPotencia));
        }
    }
    
    public bool HabilitaIncrementoPotencia
    {
        get => habilitaIncrementoPotencia;
        set
        {
            if (habilitaIncrementoPotencia == value) return;
            habilitaIncrementoPotencia = value;
            OnPropertyChanged(nameof(HabilitaIncrementoPotencia));
        }
    }
    
    public bool HabilitaDecrementoVelocidade
    {
        get => habilitaDecrementoVelocidade;
        set
        {
            if (habilitaDecrementoVelocidade == value) return;
            habilitaDecrementoVelocidade = value;
            OnPropertyChanged(nameof(HabilitaDecrementoVelocidade));
        }
    }
    
    public bool HabilitaIncrementoVelocidade
    {
        get => habilitaIncrementoVelocidade;
        set
        {
            if (habilitaIncrementoVelocidade == value) return;
            habilitaIncrementoVelocidade = value;
            OnPropertyChanged(nameof(HabilitaIncrementoVelocidade));
        }
    }

    /// <summary>
    /// Values outside 0 to 99.9 are clamped by the handler before the change is raised, and each
    /// accepted value updates the selected product's theoretical flow.
    /// </summary>
    public float VelocidadeSimulada
    {
        get => velocidadeSimulada;
        set
        {
            if (velocidadeSimulada == value) return;
            velocidadeSimulada = value;
            OnVelocidadeSimuladaChanged();
            OnPropertyChanged(nameof(VelocidadeSimulada));
        }
    }

    /// <summary>
    /// Typed speed entry; only values from 0 to 999 enable the define button.
    /// </summary>
    public float? NovaVelocidadeSimulada
    {
        get => novaVelocidadeSimulada;
        set
        {
            if (novaVelocidadeSimulada == value) return;
            novaVelocidadeSimulada = value;
            OnNovaVelocidadeSimuladaChanged();
            OnPropertyChanged(nameof(NovaVelocidadeSimulada));
        }
    }
    
    public float? NovaDoseTeorica
    {
        get => novaDoseTeorica;
        set
        {
            if (novaDoseTeorica == value) return;
            novaDoseTeorica = value;
            OnNovaDoseTeoricaChanged();
            OnPropertyChanged(nameof(NovaDoseTeorica));
        }
    }
    
    /// <summary>
    /// A null maximum is read as 0 when the change is applied.
    /// </summary>
    public float? NovaVazaoMaxima
    {
        get => novaVazaoMaxima;
        set
        {
            if (novaVazaoMaxima == value) return;
            novaVazaoMaxima = value;
            OnNovaVazaoMaximaChanged();
            OnPropertyChanged(nameof(NovaVazaoMaxima));
        }
    }

    /// <summary>
    /// A null minimum is read as 0 when the change is applied.
    /// </summary>
    public float? NovaVazaoMinima
    {
        get => novaVazaoMinima;
        set
        {
            if (novaVazaoMinima == value) return;
            novaVazaoMinima = value;
            OnNovaVazaoMinimaChanged();
            OnPropertyChanged(nameof(NovaVazaoMinima));
        }
    }
    
    public bool HabilitaDefinirValor
    {
        get => habilitaDefinirValor;
        set
        {
            if (habilitaDefinirValor == value) return;
            habilitaDefinirValor = value;
            OnPropertyChanged(nameof(HabilitaDefinirValor));
        }
    }

    public bool HabilitaDefinirVazaoMaxima
    {
        get => habilitaDefinirVazaoMaxima;
        set
        {
            if (habilitaDefinirVazaoMaxima == value) return;
            habilitaDefinirVazaoMaxima = value;
            OnPropertyChanged(nameof(HabilitaDefinirVazaoMaxima));
        }
    }

    public bool HabilitaDefinirVazaoMinima
    {
        get => habilitaDefinirVazaoMinima;
        set
        {
            if (habilitaDefinirVazaoMinima == value) return;
            habilitaDefinirVazaoMinima = value;
            OnPropertyChanged(nameof(HabilitaDefinirVazaoMinima));
        }
    }
    
    /// <summary>
    /// Shown after a minimum is accepted and hidden once it has been saved.
    /// </summary>
    public bool VisivelSalvarVazaoMinima
    {
        get => visivelSalvarVazaoMinima;
        set
        {
            if (visivelSalvarVazaoMinima == value) return;
            visivelSalvarVazaoMinima = value;
            OnPropertyChanged(nameof(VisivelSalvarVazaoMinima));
        }
    }
    
    /// <summary>
    /// Set false when a new minimum is accepted and true after it is persisted.
    /// </summary>
    public bool SalvouVazaoMinima
    {
        get => salvouVazaoMinima;
        set
        {
            if (salvouVazaoMinima == value) return;
            salvouVazaoMinima = value;
            OnPropertyChanged(nameof(SalvouVazaoMinima));
        }
    }

    /// <summary>
    /// Product 2 and product 3 stay unassigned for controller types with fewer products.
    /// </summary>
    public SimulacaoProduto Produto1
    {
        get => produto1;
        private set
        {
            if (Equals(produto1, value)) return;
            produto1 = value;
            OnPropertyChanged(nameof(Produto1));
        }
    }

    public SimulacaoProduto Produto2
    {
        get => produto2;
        private set
        {
            if (Equals(produto2, value)) return;
            produto2 = value;
            OnPropertyChanged(nameof(Produto2));
        }
    }

    public SimulacaoProduto Produto3
    {
        get => produto3;
        private set
        {
            if (Equals(produto3, value)) return;
            produto3 = value;
            OnPropertyChanged(nameof(Produto3));
        }
    }
    
    /// <summary>
    /// OnRunStarting sets this to the first entry of Produtos; dose, flow, valve and power actions
    /// all act on it.
    /// </summary>
    public SimulacaoProduto ProdutoSelecionado
    {
        get => produtoSelecionado;
        private set
        {
            if (Equals(produtoSelecionado, value)) return;
            produtoSelecionado = value;
            OnPropertyChanged(nameof(ProdutoSelecionado));
        }
    }
    
    public bool HabilitaTrocaProduto
    {
        get => habilitaTrocaProduto;
        set
        {
            if (habilitaTrocaProduto == value) return;
            habilitaTrocaProduto = value;
            OnPropertyChanged(nameof(HabilitaTrocaProduto));
        }
    }

    /// <summary>
    /// Starts as an empty collection and is replaced by CarregarSecoes; its indexes are zero-based.
    /// </summary>
    public ReadOnlyObservableCollection<StatusSecaoControlador> Secoes
    {
        get => secoes;
        private set
        {
            if (Equals(secoes, value)) return;
            secoes = value;
            OnPropertyChanged(nameof(Secoes));
        }
    }

    /// <summary>
    /// Starts as an empty collection and is replaced by CarregarProdutos; its order is product 1,
    /// 2, 3.
    /// </summary>
    public ReadOnlyObservableCollection<SimulacaoProduto>? Produtos
    {
        get => produtos;
        private set
        {
            if (Equals(produtos, value)) return;
            produtos = value;
            OnPropertyChanged(nameof(Produtos));
        }
    }
    
    /// <summary>
    /// Set at the start of OnRunStarting; every loader reads parameters and components from it.
    /// </summary>
    protected ModeloControladorPulverizacao ModeloControlador
    {
        get => modeloControlador;
        private set
        {
            if (Equals(modeloControlador, value)) return;
            modeloControlador = value;
            OnPropertyChanged(nameof(ModeloControlador));
        }
    }
}
