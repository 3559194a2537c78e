/*
 * Bridges ARCaptureModel to bindable values that the views observe. Model changes come back
 * through stateDidUpdate and progressDidUpdate, which copy the model's fields into the bindables.
 * pausePlayClicked calls the model's pause or resume based on the state currently bound.
 */
namespace UC.WorkInSpeedMode
{
    public class ARCaptureViewModel : ARCaptureModelDelegate
    {
        //-vars

        public ARCaptureModel model;
        
        public Bindable<float> progress = new Bindable<float>(0f);
        public Bindable<ARCaptureState> state = new Bindable<ARCaptureState>(ARCaptureState.countdown);

        public void pausePlayClicked()
        {
            switch (state.Value) {
            case ARCaptureState.countdown:
                // Only countdown and paused toggle. A click in the captured state does nothing.
                model?.pauseCountdown();
                break;
            case ARCaptureState.paused:
                model?.startCountdown();
                break;
            }
        }

        public void viewDidLoad()
        {
            progress.Value = 0f;
            state.Value = ARCaptureState.countdown;
            
            // model is used here without a null check, so it must be set before any view is built,
            // as the coordinator does.
            model.delegateModel = this;
        }

        public void stateDidUpdate()
        {
            // Without a model, the state falls back to the enum's zero value.
            state.Value = (ARCaptureState)(model?.state ?? 0);
        }

        public void progressDidUpdate()
        {
            progress.Value = model?.progress ?? 0;
        }
    }
}
