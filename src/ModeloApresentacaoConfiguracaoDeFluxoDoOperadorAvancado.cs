/*
 * Backs a screen where the operator picks one product of a spray controller, toggles two
 * per-product flags (a calibrated return and an inverted valve), and saves them. On start, the
 * controller type decides how many products, one to three, fill ListaDeProdutos, and the first
 * product is selected. Selecting a product reads its flags from Parametros, and changing either
 * flag enables saving. Saving writes the flags into ParametrosEditaveis for the same slot and asks
 * the controller model to persist them. Products map to slots by their position in the list, so
 * the list order P1, P2, P3 must match the parameter suffixes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Presentation.View;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public class ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado : ModeloApresentacaoControladorLiquidoIdentidade
{
  /// <summary>
  /// Kept from the constructor to show save errors; the same dialog is also handed to the base.
  /// </summary>
  private MessageDialog messageDialog;
  public ObservableCollection<string> ListaDeProdutos { get; } = new ObservableCollection<string>();

  public ModeloApresentacaoConfiguracaoDeFluxoDoOperadorAvancado(Bus bus, MessageDialog dialog, SynchronizationContext sync, NavigationController navigation)
    : base(bus, dialog, sync, navigation)
  {
    this.messageDialog = dialog;
    // SalvarConfiguracao is async void, so the command starts the save and cannot await it;
    // results show up through IsSalvarEnabled and the dialogs.
    this.ComandoSalvar = new SynchronizedCommand(this.SalvarConfiguracao);
    this.ComandoVoltar = new SynchronizedCommand(this.TaskComandoVoltar);
  }

  public ICommand ComandoSalvar
  {
    get;
    set
    {
      // Equals stops a change notification when the same command is assigned again.
      if (Equals(field, value))
        return;
      field = value;
      this.OnPropertyChanged(nameof (ComandoSalvar));
    }
  }

  public ICommand ComandoVoltar
  {
    get;
    set
    {
      if (Equals(field, value))
        return;
      field = value;
      this.OnPropertyChanged(nameof (ComandoVoltar));
    }
  }

  public ICommand ShowPopupSalvar
  {
    get;
    set
    {
      if (Equals(field, value))
        return;
      field = value;
      this.OnPropertyChanged(nameof (ShowPopupSalvar));
    }
  }

  /// <summary>
  /// Assigned from outside this class; after a successful save it is executed only when not null.
  /// </summary>
  public ICommand ShowPopupSalvoComSucesso
  {
    get;
    set
    {
      if (Equals(field, value))
        return;
      field = value;
      this.OnPropertyChanged(nameof (ShowPopupSalvoComSucesso));
    }
  }

  public string ProdutoSelecionado
  {
    get;
    set
    {
      // The comparison is ordinal, so names that differ only in case count as a change and reload
      // the flags.
      if (string.Equals(field, value, StringComparison.Ordinal))
        return;
      field = value;
      // The flags for the new product are loaded before listeners of ProdutoSelecionado are
      // notified, so they see matching flag values.
      this.OnProdutoSelecionadoChanged();
      this.OnPropertyChanged(nameof (ProdutoSelecionado));
    }
  }

  public bool RetornoCalibrado
  {
    get;
    set
    {
      if (value == field)
        return;
      field = value;
      // Any real change enables saving, whether it comes from the user or from loading a product;
      // SetarConfiguracoes turns saving back off after a load.
      this.OnRetornoCalibradoChanged();
      this.OnPropertyChanged(nameof (RetornoCalibrado));
    }
  }

  public bool InverterValvula
  {
    get;
    set
    {
      if (value == field)
        return;
      field = value;
      this.OnInverterValvulaChanged();
      this.OnPropertyChanged(nameof (InverterValvula));
    }
  }

  public bool IsSalvarEnabled
  {
    get;
    set
    {
      if (value == field)
        return;
      field = value;
      this.OnPropertyChanged(nameof (IsSalvarEnabled));
    }
  }

  protected override async Task OnRunStarting(IdentidadeTipoControladorPulverizacao input)
  {
    await base.OnRunStarting(input).WithSync();
    // Every later read of Parametros in this class relies on this check passing.
    Requires.NotNull(this.ModeloControlador?.Parametros, "ModeloControlador?.Parametros");
    this.SetarListaDeProdutos(input);
    // Selecting the first product loads its flags. The controller type must give at least one
    // product: for an unlisted type the list is empty and First throws InvalidOperationException.
    this.ProdutoSelecionado = this.ListaDeProdutos.First();
    // Loading the flags may have enabled saving, so saving starts off until the user changes
    // something.
    this.IsSalvarEnabled = false;
  }

  private void SetarListaDeProdutos(IdentidadeTipoControladorPulverizacao idTipoControladorPulverizacao)
  {
    Requires.NotNull(this.ModeloControlador?.Parametros, "ModeloControlador?.Parametros");
    // Cleared first so that a repeated start does not append a second set of names.
    this.ListaDeProdutos.Clear();
    int produtos;
    // DoisRetornos and RetornosTriplo give 1 product. RetornosTriploIndependente and
    // RetornosTriploMetrologico give 2. RetornosTriploLigado and RetornosTriploLigadoMetrologico
    // give 3. Any other type gives 0 and leaves the list empty.
    switch (idTipoControladorPulverizacao)
    {
      case IdentidadeTipoControladorPulverizacao.DoisRetornos:
        produtos = 1;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploIndependente:
        produtos = 2;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploLigado:
        produtos = 3;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriplo:
        produtos = 1;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploMetrologico:
        produtos = 2;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploLigadoMetrologico:
        produtos = 3;
        break;
      default:
        produtos = 0;
        break;
    }
    if (produtos > 0)
    {
      string nomeProdutoP1 = this.ModeloControlador.Parametros.NomeProdutoP1;
      // A blank or whitespace-only name falls back to the default label; for example, "  " becomes
      // StringsLiquido.Produto1.
      this.ListaDeProdutos.Add(string.IsNullOrWhiteSpace(nomeProdutoP1) ? StringsLiquido.Produto1 : nomeProdutoP1);
    }
    if (produtos > 1)
    {
      string nomeProdutoP2 = this.ModeloControlador.Parametros.NomeProdutoP2;
      this.ListaDeProdutos.Add(string.IsNullOrWhiteSpace(nomeProdutoP2) ? StringsLiquido.Produto2 : nomeProdutoP2);
    }
    // Counts of 0 to 2 stop here; only a count of 3 adds the third product.
    if (produtos <= 2)
      return;
    string nomeProdutoP3 = this.ModeloControlador.Parametros.NomeProdutoP3;
    this.ListaDeProdutos.Add(string.IsNullOrWhiteSpace(nomeProdutoP3) ? StringsLiquido.Produto3 : nomeProdutoP3);
  }

  private void SetarConfiguracoes()
  {
    Requires.NotNull(this.ModeloControlador?.Parametros, "ModeloControlador?.Parametros");
    // A null selection leaves both flags as they are.
    if (this.ProdutoSelecionado == null)
      return;
    // The slot is the list position: index 0 reads the P1 flags, 1 the P2 flags and 2 the P3
    // flags. IndexOf returns the first match, so two products with the same name both resolve to
    // the lower slot. A name not in the list gives -1 and clears both flags.
    switch (this.ListaDeProdutos.IndexOf(this.ProdutoSelecionado))
    {
      case 0:
        // GetValueOrDefault reads an unset flag as false.
        this.RetornoCalibrado = this.ModeloControlador.Parametros.RetornoCalibradoP1.GetValueOrDefault();
        this.InverterValvula = this.ModeloControlador.Parametros.InverterValvulaP1.GetValueOrDefault();
        break;
      case 1:
        this.RetornoCalibrado = this.ModeloControlador.Parametros.RetornoCalibradoP2.GetValueOrDefault();
        this.InverterValvula = this.ModeloControlador.Parametros.InverterValvulaP2.GetValueOrDefault();
        break;
      case 2:
        this.RetornoCalibrado = this.ModeloControlador.Parametros.RetornoCalibradoP3.GetValueOrDefault();
        this.InverterValvula = this.ModeloControlador.Parametros.InverterValvulaP3.GetValueOrDefault();
        break;
      default:
        this.RetornoCalibrado = false;
        this.InverterValvula = false;
        break;
    }
    // This must come last, because the flag setters above enable saving on any change and freshly
    // loaded values are not user edits.
    this.IsSalvarEnabled = false;
  }

  private async void SalvarConfiguracao()
  {
    // Only ModeloControlador is checked here, because this method writes ParametrosEditaveis
    // rather than reading Parametros.
    Requires.NotNull(this.ModeloControlador, "ModeloControlador");
    if (this.ProdutoSelecionado == null)
    {
      // With nothing selected, the error dialog is shown and saving stays available for another
      // try.
      await this.messageDialog.ShowAsync(StringsLiquido.ErroSalvar, null, EventLevel.Error).WithSync();
      this.IsSalvarEnabled = true;
    }
    else
    {
      // Uses the same index-to-slot mapping as SetarConfiguracoes, so the flags go to the
      // same-numbered slot they were read from.
      switch (this.ListaDeProdutos.IndexOf(this.ProdutoSelecionado))
      {
        case 0:
          this.ModeloControlador.ParametrosEditaveis.RetornoCalibradoP1 = this.RetornoCalibrado;
          this.ModeloControlador.ParametrosEditaveis.InverterValvulaP1 = this.InverterValvula;
          break;
        case 1:
          this.ModeloControlador.ParametrosEditaveis.RetornoCalibradoP2 = this.RetornoCalibrado;
          this.ModeloControlador.ParametrosEditaveis.InverterValvulaP2 = this.InverterValvula;
          break;
        case 2:
          this.ModeloControlador.ParametrosEditaveis.RetornoCalibradoP3 = this.RetornoCalibrado;
          this.ModeloControlador.ParametrosEditaveis.InverterValvulaP3 = this.InverterValvula;
          break;
        default:
          this.RetornoCalibrado = false;
          this.InverterValvula = false;
          break;
      }
      // The controller model reports the save as a bool. False shows the error and re-enables
      // saving so the user can retry.
      if (!await this.ModeloControlador.SalvarConfiguracao().WithSync())
      {
        await this.messageDialog.ShowAsync(StringsLiquido.ErroSalvar, null, EventLevel.Error).WithSync();
        this.IsSalvarEnabled = true;
      }
      else
      {
        this.IsSalvarEnabled = false;
        // Saving is switched off, and the success popup runs only if a command was assigned.
        this.ShowPopupSalvoComSucesso?.Execute(null);
      }
    }
  }

  private void OnRetornoCalibradoChanged() => this.IsSalvarEnabled = true;

  private void OnInverterValvulaChanged() => this.IsSalvarEnabled = true;

  private void OnProdutoSelecionadoChanged() => this.SetarConfiguracoes();
}
