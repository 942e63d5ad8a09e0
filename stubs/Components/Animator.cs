// Stand-in for the engine's Animator and animation types: a plain version written from what src/ calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HumanBodyBones { Hips }

    public enum AvatarIKGoal { LeftHand, RightHand }

    public class RuntimeAnimatorController : Object { }

    public class AnimationCurve { }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
        public float normalizedTime { get; internal set; }
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // Keeps parameters and the last played state per layer; the state's time restarts on Play or on any parameter change.
    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<int, int> states = new Dictionary<int, int>();
        float stateTime;
        Vector3 lookAtPosition;
        float lookAtWeight;
        Vector3[] ikPositions = new Vector3[4];
        Quaternion[] ikRotations = new Quaternion[4];
        float[] ikPositionWeights = new float[4], ikRotationWeights = new float[4];

        public void SetFloat(string name, float value)
        {
            if (GetFloat(name) == value) return;
            floats[name] = value;
            stateTime = 0;
        }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value) return;
            bools[name] = value;
            stateTime = 0;
        }
        public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
        /// <summary>
        /// Unity clears a trigger once a transition consumes it; here it stays true until
        /// ResetTrigger.
        /// </summary>
        public void SetTrigger(string name) { SetBool(name, true); }
        public void ResetTrigger(string name) { SetBool(name, false); }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            states[layer < 0 ? 0 : layer] = stateNameHash;
            stateTime = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            int hash;
            states.TryGetValue(layerIndex, out hash);
            // Here normalizedTime counts seconds since the last restart and is the same for every
            // layer, unlike Unity, where 1 means one full pass of the state.
            return new AnimatorStateInfo { fullPathHash = hash, normalizedTime = stateTime };
        }

        /// <summary>
        /// Here the bone is found as a descendant named like the bone, unlike Unity, which maps
        /// bones through the humanoid avatar.
        /// </summary>
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) { return FindDeep(transform, humanBoneId.ToString()); }
        static Transform FindDeep(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                if (c.name == name) return c;
                Transform f = FindDeep(c, name);
                if (f) return f;
            }
            return null;
        }

        public void SetLookAtPosition(Vector3 lookAtPosition) { this.lookAtPosition = lookAtPosition; }
        public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[(int)goal] = goalPosition; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikPositionWeights[(int)goal] = value; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { return ikPositions[(int)goal]; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { return ikPositionWeights[(int)goal]; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { ikRotations[(int)goal] = goalRotation; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { ikRotationWeights[(int)goal] = value; }

        internal override void EngineUpdate(float dt, float unscaledDt) { stateTime += dt; }
    }
}
