using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Solribex.Maquina.Cadastro.ModeloAplicacao.DominioControlador.Controladores;
using Solribex.Maquina.Mensagens.ModuloEmbarcado.Componentes.Dados;
using Solribex.Mathematics.Model.Dimensions.Length;

namespace Solribex.Maquina.Controladores.ControladorPulverizacao.ModeloApresentacao.Base
{
    /// <summary>
    /// One section of one product on the simulation screen. It follows the screen's section
    /// (SecaoControlador): each change of that status is copied to Status and then
    /// ComandoAbrirFecharValvula runs with this section, so the screen drives its valve. Disposing
    /// stops following.
    /// </summary>
    public class SimulacaoStatusSecao : INotifyPropertyChanged, IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IdentidadeComponente? _identidadeValvula;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numeroProduto;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numeroSecao;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Metre _largura;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StatusSecaoControlador? _secaoControlador;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ICommand? _comandoAbrirFecharValvula;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _status;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _semComunicacao;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The section valve of this product; null when the section has none for it.
        /// </summary>
        public IdentidadeComponente? IdentidadeValvula
        {
            get => _identidadeValvula;
            set
            {
                if (_identidadeValvula == value) return;
                _identidadeValvula = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Product 1 to 3.
        /// </summary>
        public int NumeroProduto
        {
            get => _numeroProduto;
            set
            {
                if (_numeroProduto == value) return;
                _numeroProduto = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Section number as shown, counted from 1.
        /// </summary>
        public int NumeroSecao
        {
            get => _numeroSecao;
            set
            {
                if (_numeroSecao == value) return;
                _numeroSecao = value;
                OnPropertyChanged();
            }
        }

        public Metre Largura
        {
            get => _largura;
            set
            {
                if (_largura == value) return;
                _largura = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The screen's section this one follows. Setting it takes its status at once, without
        /// running the valve command.
        /// </summary>
        public StatusSecaoControlador? SecaoControlador
        {
            get => _secaoControlador;
            set
            {
                if (ReferenceEquals(_secaoControlador, value)) return;
                if (_secaoControlador is not null)
                    _secaoControlador.PropertyChanged -= SecaoControlador_PropertyChanged;
                _secaoControlador = value;
                if (_secaoControlador is not null)
                    _secaoControlador.PropertyChanged += SecaoControlador_PropertyChanged;
                Status = _secaoControlador?.Status ?? false;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs with this section as its parameter each time the section's status changes.
        /// </summary>
        public ICommand? ComandoAbrirFecharValvula
        {
            get => _comandoAbrirFecharValvula;
            set
            {
                if (Equals(_comandoAbrirFecharValvula, value)) return;
                _comandoAbrirFecharValvula = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Open (true) or closed, as the followed section last was.
        /// </summary>
        public bool Status
        {
            get => _status;
            private set
            {
                if (_status == value) return;
                _status = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by the screen when a command to this section's valve failed.
        /// </summary>
        public bool SemComunicacao
        {
            get => _semComunicacao;
            set
            {
                if (_semComunicacao == value) return;
                _semComunicacao = value;
                OnPropertyChanged();
            }
        }

        public void Dispose()
        {
            SecaoControlador = null;
            GC.SuppressFinalize(this);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void SecaoControlador_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(StatusSecaoControlador.Status) || _secaoControlador is null) return;

            Status = _secaoControlador.Status;
            ComandoAbrirFecharValvula?.Execute(this);
        }
    }
}
