/*
 * Backs a tank setup screen that edits, for each product, a name, a tank capacity and an alarm
 * level. On start, the controller type decides how many DadosAlarmeCapacidade entries, one to
 * three, are built from ParametrosEditaveis. The screen then listens to each entry's property
 * changes to decide whether saving is allowed. On save, the entries are copied back into
 * ParametrosEditaveis by position, with indexes 0 to 2 matching products P1 to P3, before the base
 * save runs. OnRunFinishing removes the handlers that OnRunStarting adds, so the two must stay
 * paired.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Solribex.Framework.Aplicacao.Messaging;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposAplicacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;
using Solribex.Presentation.View;
using Solribex.Validation;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao;

public class ModeloApresentacaoConfiguracaoDoTanque(
  Bus bus,
  MessageDialog messageDialog,
  SynchronizationContext synchronizationContext,
  NavigationController navigationController)
  : ModeloApresentacaoControladorLiquidoIdentidade(bus, messageDialog, synchronizationContext, navigationController)
{
  /// <summary>
  /// Holds one entry per product in P1, P2, P3 order. TaskComandoSalvar reads it by position, so it
  /// must hold as many entries as the current controller type needs.
  /// </summary>
  public ObservableCollection<DadosAlarmeCapacidade> DadosCapacidadeCollection { get; } = new ObservableCollection<DadosAlarmeCapacidade>();

  /// <summary>
  /// Defaults to a command that does nothing, so TaskComandoSalvar can call Execute without a null
  /// check; assigning a different command raises a change notification.
  /// </summary>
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
  } = new SynchronizedCommand(() => { });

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
    Requires.NotNull(this.ModeloControlador, "ModeloControlador");
    // Values are read from ParametrosEditaveis, which TaskComandoSalvar also writes to.
    ParametroTipoAplicacaoPulverizacao param = this.ModeloControlador.ParametrosEditaveis;
    // Types come in pairs. DoisRetornos and RetornosTriplo build one entry,
    // RetornosTriploIndependente and RetornosTriploMetrologico build two, and RetornosTriploLigado
    // and RetornosTriploLigadoMetrologico build three. Any other type matches no case and leaves
    // the collection as it was.
    switch (input)
    {
      case IdentidadeTipoControladorPulverizacao.DoisRetornos:
      case IdentidadeTipoControladorPulverizacao.RetornosTriplo:
        this.DadosCapacidadeCollection.Clear();
        this.DadosCapacidadeCollection.Add(this.ProcessarDadosDoProduto(param.TanqueP1, param.PorcentagemNivelTanqueP1, param.NomeProdutoP1, StringsLiquido.Produto1));
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploIndependente:
      case IdentidadeTipoControladorPulverizacao.RetornosTriploMetrologico:
        this.DadosCapacidadeCollection.Clear();
        this.DadosCapacidadeCollection.Add(this.ProcessarDadosDoProduto(param.TanqueP1, param.PorcentagemNivelTanqueP1, param.NomeProdutoP1, StringsLiquido.Produto1));
        this.DadosCapacidadeCollection.Add(this.ProcessarDadosDoProduto(param.TanqueP2, param.PorcentagemNivelTanqueP2, param.NomeProdutoP2, StringsLiquido.Produto2));
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploLigado:
      case IdentidadeTipoControladorPulverizacao.RetornosTriploLigadoMetrologico:
        this.DadosCapacidadeCollection.Clear();
        this.DadosCapacidadeCollection.Add(this.ProcessarDadosDoProduto(param.TanqueP1, param.PorcentagemNivelTanqueP1, param.NomeProdutoP1, StringsLiquido.Produto1));
        this.DadosCapacidadeCollection.Add(this.ProcessarDadosDoProduto(param.TanqueP2, param.PorcentagemNivelTanqueP2, param.NomeProdutoP2, StringsLiquido.Produto2));
        this.DadosCapacidadeCollection.Add(this.ProcessarDadosDoProduto(param.TanqueP3, param.PorcentagemNivelTanqueP3, param.NomeProdutoP3, StringsLiquido.Produto3));
        break;
    }
    // Set before the handlers are attached, so building the entries cannot enable saving; the user
    // must edit something first.
    this.IsSalvarEnabled = false;
    // Handlers are attached only after the entries exist, and each start adds one handler per
    // entry.
    foreach (DadosAlarmeCapacidade dadosAlarmeCapacidade in this.DadosCapacidadeCollection)
      dadosAlarmeCapacidade.PropertyChanged += this.DadosAlarmeCapacidade_PropertyChanged;
  }

  protected override Task OnRunFinishing()
  {
    // Removes the handlers from the entries now in the collection, undoing the subscriptions made
    // at start.
    foreach (DadosAlarmeCapacidade dadosAlarmeCapacidade in this.DadosCapacidadeCollection)
      dadosAlarmeCapacidade.PropertyChanged -= this.DadosAlarmeCapacidade_PropertyChanged;
    return base.OnRunFinishing();
  }

  protected override async Task<bool> TaskComandoSalvar()
  {
    // The type is read again from the controller model rather than from the start input. It must
    // match the type that built the collection, or indexing entry 1 or 2 throws
    // ArgumentOutOfRangeException.
    IdentidadeTipoControladorPulverizacao identidade = (IdentidadeTipoControladorPulverizacao) this.ModeloControlador.IdentidadeTipoControlador.Valor;
    switch (identidade)
    {
      case IdentidadeTipoControladorPulverizacao.DoisRetornos:
      case IdentidadeTipoControladorPulverizacao.RetornosTriplo:
        // Blank or whitespace-only names are saved as the default label; for example, an empty
        // name in entry 0 saves StringsLiquido.Produto1.
        this.ModeloControlador.ParametrosEditaveis.NomeProdutoP1 = string.IsNullOrWhiteSpace(this.DadosCapacidadeCollection[0].NomeProduto) ? StringsLiquido.Produto1 : this.DadosCapacidadeCollection[0].NomeProduto;
        // No range check is made here on the capacity or the percentage; they are copied as the
        // entry holds them.
        this.ModeloControlador.ParametrosEditaveis.TanqueP1 = this.DadosCapacidadeCollection[0].CapacidadeDoTanque;
        this.ModeloControlador.ParametrosEditaveis.PorcentagemNivelTanqueP1 = this.DadosCapacidadeCollection[0].PorcentagemNivelAlarme;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploIndependente:
      case IdentidadeTipoControladorPulverizacao.RetornosTriploMetrologico:
        this.ModeloControlador.ParametrosEditaveis.NomeProdutoP1 = string.IsNullOrWhiteSpace(this.DadosCapacidadeCollection[0].NomeProduto) ? StringsLiquido.Produto1 : this.DadosCapacidadeCollection[0].NomeProduto;
        this.ModeloControlador.ParametrosEditaveis.NomeProdutoP2 = string.IsNullOrWhiteSpace(this.DadosCapacidadeCollection[1].NomeProduto) ? StringsLiquido.Produto2 : this.DadosCapacidadeCollection[1].NomeProduto;
        this.ModeloControlador.ParametrosEditaveis.TanqueP1 = this.DadosCapacidadeCollection[0].CapacidadeDoTanque;
        this.ModeloControlador.ParametrosEditaveis.TanqueP2 = this.DadosCapacidadeCollection[1].CapacidadeDoTanque;
        this.ModeloControlador.ParametrosEditaveis.PorcentagemNivelTanqueP1 = this.DadosCapacidadeCollection[0].PorcentagemNivelAlarme;
        this.ModeloControlador.ParametrosEditaveis.PorcentagemNivelTanqueP2 = this.DadosCapacidadeCollection[1].PorcentagemNivelAlarme;
        break;
      case IdentidadeTipoControladorPulverizacao.RetornosTriploLigado:
      case IdentidadeTipoControladorPulverizacao.RetornosTriploLigadoMetrologico:
        this.ModeloControlador.ParametrosEditaveis.NomeProdutoP1 = string.IsNullOrWhiteSpace(this.DadosCapacidadeCollection[0].NomeProduto) ? StringsLiquido.Produto1 : this.DadosCapacidadeCollection[0].NomeProduto;
        this.ModeloControlador.ParametrosEditaveis.NomeProdutoP2 = string.IsNullOrWhiteSpace(this.DadosCapacidadeCollection[1].NomeProduto) ? StringsLiquido.Produto2 : this.DadosCapacidadeCollection[1].NomeProduto;
        this.ModeloControlador.ParametrosEditaveis.NomeProdutoP3 = string.IsNullOrWhiteSpace(this.DadosCapacidadeCollection[2].NomeProduto) ? StringsLiquido.Produto3 : this.DadosCapacidadeCollection[2].NomeProduto;
        this.ModeloControlador.ParametrosEditaveis.TanqueP1 = this.DadosCapacidadeCollection[0].CapacidadeDoTanque;
        this.ModeloControlador.ParametrosEditaveis.TanqueP2 = this.DadosCapacidadeCollection[1].CapacidadeDoTanque;
        this.ModeloControlador.ParametrosEditaveis.TanqueP3 = this.DadosCapacidadeCollection[2].CapacidadeDoTanque;
        this.ModeloControlador.ParametrosEditaveis.PorcentagemNivelTanqueP1 = this.DadosCapacidadeCollection[0].PorcentagemNivelAlarme;
        this.ModeloControlador.ParametrosEditaveis.PorcentagemNivelTanqueP2 = this.DadosCapacidadeCollection[1].PorcentagemNivelAlarme;
        this.ModeloControlador.ParametrosEditaveis.PorcentagemNivelTanqueP3 = this.DadosCapacidadeCollection[2].PorcentagemNivelAlarme;
        break;
    }
    // The bool result of the base save decides whether the popup runs and is returned to the
    // caller.
    bool success = await base.TaskComandoSalvar().WithSync();
    if (success)
      this.ShowPopupSalvar.Execute(null);
    // Saving is disabled after both success and failure, so a failed save needs another edit
    // before it can be retried.
    this.IsSalvarEnabled = false;
    return success;
  }

  /// <summary>
  /// A missing or non-positive capacity shows as 1000, and a missing percentage as 0. The alarm in
  /// litres is the capacity shown times percent over 100, rounded: 2000 at 15% gives 300.
  /// </summary>
  private DadosAlarmeCapacidade ProcessarDadosDoProduto(float? paramCapacidade, float? paramPorcentagem, string nomeProduto, string nomeTraducao)
  {
    // Only the capacity gets a fallback and the percentage is used as given: 150% on a capacity of
    // 1000 yields an alarm of 1500, above capacity, which the change handler treats as blocking.
    float capacidade = paramCapacidade.HasValue && paramCapacidade.GetValueOrDefault() > 0 ? paramCapacidade.Value : 1000f;
    return new DadosAlarmeCapacidade()
    {
      NomeProduto = nomeProduto.IsNullOrEmpty() ? nomeTraducao : nomeProduto,
      CapacidadeDoTanque = capacidade,
      LtNivelAlarme = (float) Math.Round(capacidade * paramPorcentagem.GetValueOrDefault() / 100f)
    };
  }

  private void DadosAlarmeCapacidade_PropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // Events from any other sender type are ignored.
    if (!(sender is DadosAlarmeCapacidade dadosAlarmeCapacidade))
      return;
    // The first two branches test only the entry and property that raised the event. Any other
    // change, including a name becoming non-empty or a capacity becoming positive, falls to the
    // last branch, which checks alarm levels across all entries but not their names or capacities.
    // Example: clearing entry 0's name disables saving, and typing "A" into it re-enables saving
    // when every alarm lies inside its range.
    if (e.PropertyName == "NomeProduto" && string.IsNullOrEmpty(dadosAlarmeCapacidade.NomeProduto))
    {
      this.IsSalvarEnabled = false;
    }
    else if (e.PropertyName == "CapacidadeDoTanque" && dadosAlarmeCapacidade.CapacidadeDoTanque <= 0)
    {
      this.IsSalvarEnabled = false;
    }
    else
    {
      // An alarm at or below zero, or equal to or above its capacity, blocks saving on any change.
      // Example: capacity 1000 with alarm 0, 1000 or 1200 disables saving.
      if (this.DadosCapacidadeCollection.Any(item => item.LtNivelAlarme <= 0 || item.LtNivelAlarme == item.CapacidadeDoTanque || item.LtNivelAlarme > item.CapacidadeDoTanque))
        this.IsSalvarEnabled = false;
      else
        this.IsSalvarEnabled = true;
    }
  }
}
