/*
 * Backs a tank refill screen for a spray controller. On start it builds one observable row per
 * product tank, with the row count set by the controller's type, and on finish it detaches from
 * those rows. While the screen runs, any property change on a row recomputes DesabilitarAbastecer
 * from all rows together. The refill command sets each selected row's level to the entered amount
 * or to full capacity. It sends up to three levels to the controller in one call, runs the popup
 * command, and lists in a dialog the selected full tanks it skipped.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Solribex.Presentation.View;
using Solribex.Maquina.Cadastro.ModeloAplicacao;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloPulverizacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Cadastro;
using Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Utils;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao
{
    public class ModeloApresentacaoAbastecerTanque : ModeloApresentacaoBase<ModeloControladorPulverizacao>
    {
        public ObservableCollection<DadosTanqueProdutos> ProdutosTanque { get; } = new ObservableCollection<DadosTanqueProdutos>();

        public ModeloApresentacaoAbastecerTanque(Solribex.Framework.Aplicacao.Messaging.Bus bus, MessageDialog messageDialog, SynchronizationContext synchronizationContext, NavigationController navigationController)
            : base(bus, messageDialog, synchronizationContext, navigationController)
        {
            // The popup command starts as a no-op; its public setter lets it be replaced, and
            // FuncaoAbastecerTanque runs whatever it holds after a refill.
            ComandoAbastecer = new SynchronizedCommand(FuncaoAbastecerTanque);

            ShowPopupAbastecer = new SynchronizedCommand(() =>
            {
            });
        }

        private ICommand comandoAbastecer;
        private bool desabilitarAbastecer;

        public ICommand ComandoAbastecer
        {
            get => comandoAbastecer;
            set
            {
                if (Equals(comandoAbastecer, value))
                    return;

                comandoAbastecer = value;
                OnPropertyChanged();
            }
        }

        private ICommand showPopupAbastecer;

        public ICommand ShowPopupAbastecer
        {
            get => showPopupAbastecer;
            set
            {
                if (Equals(showPopupAbastecer, value))
                    return;

                showPopupAbastecer = value;
                OnPropertyChanged();
            }
        }

        public bool DesabilitarAbastecer
        {
            get => desabilitarAbastecer;
            set
            {
                if (desabilitarAbastecer == value)
                    return;

                desabilitarAbastecer = value;
                OnPropertyChanged();
            }
        }

        private ModeloControladorPulverizacao modeloControlador;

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
        /// One row per product of the controller type, counted as the tank settings screen counts
        /// them, in P1..P3 order, from the saved names, capacities and alarm levels and the current
        /// tank levels; each row's changes then update the button state.
        /// </summary>
        protected override Task OnRunStarting(ModeloControladorPulverizacao input)
        {
            Solribex.Validation.Requires.NotNull(input, nameof(input));
            ModeloControlador = input;

            var parametros = ModeloControlador.Parametros;
            var indicadores = ModeloControlador.Indicadores;
            // Identities not listed give 0, so the collection stays empty, the refill command does
            // nothing and the flag stays false.
            int produtos = ModeloControlador.Identidade switch
            {
                IdentidadeTipoControladorPulverizacao.DoisRetornos or IdentidadeTipoControladorPulverizacao.RetornosTriplo => 1,
                IdentidadeTipoControladorPulverizacao.RetornosTriploIndependente or IdentidadeTipoControladorPulverizacao.RetornosTriploMetrologico => 2,
                IdentidadeTipoControladorPulverizacao.RetornosTriploLigado or IdentidadeTipoControladorPulverizacao.RetornosTriploLigadoMetrologico => 3,
                _ => 0
            };

            // Rows are added in P1, P2, P3 order, which FuncaoAbastecerTanque relies on to map a
            // row index to a tank.
            ProdutosTanque.Clear();
            if (produtos > 0)
                ProdutosTanque.Add(CriarDadosTanqueProdutos(parametros.NomeProdutoP1, StringsLiquido.Produto1, parametros.TanqueP1, parametros.PorcentagemNivelTanqueP1, indicadores.NivelTanqueP1));
            if (produtos > 1)
                ProdutosTanque.Add(CriarDadosTanqueProdutos(parametros.NomeProdutoP2, StringsLiquido.Produto2, parametros.TanqueP2, parametros.PorcentagemNivelTanqueP2, indicadores.NivelTanqueP2));
            if (produtos > 2)
                ProdutosTanque.Add(CriarDadosTanqueProdutos(parametros.NomeProdutoP3, StringsLiquido.Produto3, parametros.TanqueP3, parametros.PorcentagemNivelTanqueP3, indicadores.NivelTanqueP3));

            // The handler only runs on a later row change, so the flag stays false until a row is
            // edited.
            DesabilitarAbastecer = false;
            for (int i = 0; i < ProdutosTanque.Count; i++)
            {
                ProdutosTanque[i].PropertyChanged += DadosTanqueProdutos_PropertyChanged;
            }

            return base.OnRunStarting(input);
        }

        protected override Task OnRunFinishing()
        {
            // Detaches the handler attached in OnRunStarting, so row changes after the run no
            // longer touch this instance.
            for (int i = 0; i < ProdutosTanque.Count; i++)
            {
                ProdutosTanque[i].PropertyChanged -= DadosTanqueProdutos_PropertyChanged;
            }

            return base.OnRunFinishing();
        }

        /// <summary>
        /// Recomputes the flag from every row, not just the sender. Three cases force false,
        /// checked in order, and otherwise it is true only when some selected tank below 99 percent
        /// has no amount entered. Example: one selected row at 0 percent, capacity 1000, amount
        /// null gives true.
        /// </summary>
        private void DadosTanqueProdutos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null amount compares as false, so only entered amounts are checked here.
            if (ProdutosTanque.Any(item => item.Abastecer > item.Capacidade))
            {
                DesabilitarAbastecer = false;
                return;
            }

            if (ProdutosTanque.Any(item => item.TanqueAtualPorcentagem < 99 && item.TanqueAtualPorcentagem > 0))
            {
                DesabilitarAbastecer = false;
                return;
            }

            // Full is judged within 0.001 litres to tolerate float rounding.
            if (ProdutosTanque.Any(item => item.Selecionado && Math.Abs(item.Capacidade - item.TanqueAtualEmLitros) < 0.001f && item.Abastecer == null))
            {
                DesabilitarAbastecer = false;
                return;
            }

            DesabilitarAbastecer = ProdutosTanque.Any(item => item.Selecionado && item.TanqueAtualPorcentagem < 99 && item.Abastecer == null);
        }

        private DadosTanqueProdutos CriarDadosTanqueProdutos(string nomeProduto, string nomeTraducao, float? capacidadeTanque, float? porcentagemNivelDoTanque, float? tanqueAtual)
        {
            // An empty or null saved name falls back to the translated default, a missing or
            // non-positive capacity becomes 1000, and missing alarm and current levels become 0.
            return new DadosTanqueProdutos
            {
                Nome = nomeProduto.IsNullOrEmpty() ? nomeTraducao : nomeProduto,
                Capacidade = capacidadeTanque.HasValue && capacidadeTanque > 0 ? capacidadeTanque.Value : 1000,
                PorcentagemNivelDoAlarme = porcentagemNivelDoTanque ?? 0,
                TanqueAtualEmLitros = tanqueAtual ?? 0
            };
        }

        private async Task FuncaoAbastecerTanque()
        {
            bool temTanque = false;
            string mensagem = string.Empty;
            // Slot i holds tank P(i+1) because rows were added in that order; null marks a tank
            // not refilled here.
            float?[] niveisTanque = { null, null, null };
            for (var i = 0; i < ProdutosTanque.Count; i++)
            {
                if (!ProdutosTanque[i].Selecionado)
                    continue;

                // A selected full tank is skipped and named in the message unless a smaller amount
                // was entered; e.g. capacity 1000 at 1000 litres with amount 500 is not skipped
                // and ends at 500.
                if (Math.Abs(ProdutosTanque[i].TanqueAtualEmLitros - ProdutosTanque[i].Capacidade) < 0.001f &&
                    (ProdutosTanque[i].Abastecer == null || ProdutosTanque[i].Abastecer >= ProdutosTanque[i].Capacidade))
                {
                    mensagem += ProdutosTanque[i].Nome + " - ";
                    continue;
                }

                // With no amount entered the tank is filled to capacity: capacity 800, current
                // 300, amount null gives 800.
                ProdutosTanque[i].Abastecer ??= ProdutosTanque[i].Capacidade;
                ProdutosTanque[i].TanqueAtualEmLitros = ProdutosTanque[i].Abastecer.Value;
                niveisTanque[i] = ProdutosTanque[i].TanqueAtualEmLitros;
                temTanque = true;
                // Selection and amount are cleared so the row is ready for the next refill.
                ProdutosTanque[i].Selecionado = false;
                ProdutosTanque[i].Abastecer = null;
            }

            if (temTanque)
            {
                // Awaited before the popup, so the popup runs only after the controller call
                // returns; if it throws, the popup, the message and the flag reset below are
                // skipped.
                await ModeloControlador.AbastecerTanque(niveisTanque[0], niveisTanque[1], niveisTanque[2]).WithSync();
                ShowPopupAbastecer?.Execute(null);
            }

            if (!mensagem.IsNullOrEmpty())
            {
                // Names were joined as "A - B - "; TrimEnd strips the trailing separator, giving
                // "A - B".
                await MessageDialog.ShowAsync(StringsLiquido.OsSeguintesTanqueNaoForamReabastecidosAviso + ":\n " + mensagem.TrimEnd(' ', '-'),
                         level: EventLevel.Info)
                    .NoSync();
            }

            // Cleared after every run of the command, whether or not any tank was refilled.
            DesabilitarAbastecer = false;
        }
    }
}
