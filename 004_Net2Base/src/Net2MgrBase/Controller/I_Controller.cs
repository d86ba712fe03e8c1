namespace Net2MgrBase.Controller
{
    /// <summary>
    /// One page of the configuration form: the form loads it, shows and hides it, and saves it.
    /// </summary>
    public interface I_Controller
    {
        bool MustBeConcealed { get; set; }

        void Init();

        void Activate();

        void DeActivate();

        bool IsValid();

        bool IsChanged();

        void WriteSettings();
    }
}
