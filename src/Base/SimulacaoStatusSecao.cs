using System;
using System.ComponentModel;
using System.Windows.Input;
using PropertyChanged;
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
    /// <remarks>
    /// Notification is woven by PropertyChanged.Fody: a setter returns when the value is equal,
    /// otherwise assigns, runs the property's On…Changed method if there is one, then raises
    /// PropertyChanged.
    /// </remarks>
    [SuppressPropertyChangedWarnings]
    public class SimulacaoStatusSecao : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The section valve of this product; null when the section has none for it.
        /// </summary>
        public IdentidadeComponente? IdentidadeValvula { get; set; }

        /// <summary>
        /// Product 1 to 3.
        /// </summary>
        public int NumeroProduto { get; set; }

        /// <summary>
        /// Section number as shown, counted from 1.
        /// </summary>
        public int NumeroSecao { get; set; }

        public Metre Largura { get; set; }

        /// <summary>
        /// The screen's section this one follows. Setting it takes its status at once, without
        /// running the valve command.
        /// </summary>
        public StatusSecaoControlador? SecaoControlador { get; set; }

        /// <summary>
        /// Runs with this section as its parameter each time the section's status changes.
        /// </summary>
        public ICommand? ComandoAbrirFecharValvula { get; set; }

        /// <summary>
        /// Open (true) or closed, as the followed section last was.
        /// </summary>
        public bool Status { get; private set; }

        /// <summary>
        /// Set by the screen when a command to this section's valve failed.
        /// </summary>
        public bool SemComunicacao { get; set; }

        public void Dispose()
        {
            SecaoControlador = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called by the setter Fody weaves: stops following the section left, follows the new one
        /// and takes its status (false with none), before SecaoControlador is notified.
        /// </summary>
        private void OnSecaoControladorChanged(object? anterior, object? novo)
        {
            if (anterior is StatusSecaoControlador secaoAnterior)
                secaoAnterior.PropertyChanged -= SecaoControlador_PropertyChanged;
            if (novo is StatusSecaoControlador secaoNova)
                secaoNova.PropertyChanged += SecaoControlador_PropertyChanged;
            Status = SecaoControlador?.Status ?? false;
        }

        private void SecaoControlador_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(StatusSecaoControlador.Status) || SecaoControlador is null) return;

            Status = SecaoControlador.Status;
            ComandoAbrirFecharValvula?.Execute(this);
        }
    }
}
