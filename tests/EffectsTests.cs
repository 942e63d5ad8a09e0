using UnityEngine;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void RotateTurnsItsObjectSpeedDegreesASecondAboutLocalY()
    {
        using (new Scene())
        {
            Rotate r = Scene.Add<Rotate>("Fan");
            r.speed = 90;
            EngineHost.Run(1);
            Assert.Equal(90, r.transform.localEulerAngles.y, 1);
        }
    }
}
