// Stand-in for the Unity engine's animation (UnityEngine.Animator and Animation): a played state
// that advances with speed, float parameters, and an IK pass whose goals, hints and look-at are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
    public enum AvatarIKHint { LeftKnee, RightKnee, LeftElbow, RightElbow }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<object, Vector3> positions = new Dictionary<object, Vector3>();
        readonly Dictionary<object, Quaternion> rotations = new Dictionary<object, Quaternion>();
        readonly Dictionary<object, float> positionWeights = new Dictionary<object, float>(), rotationWeights = new Dictionary<object, float>();
        public float speed = 1;
        public string state { get; private set; }
        public float stateTime { get; private set; }
        public Vector3 lookAtPosition { get; private set; }
        public float lookAtWeight { get; private set; }

        public void Play(string stateName, int layer = -1)
        {
            state = stateName;
            stateTime = 0;
        }

        /// Advances the state by deltaTime times speed, then runs the IK pass.
        public void Update(float deltaTime)
        {
            stateTime += deltaTime * speed;
            Host.SendAll(gameObject, "OnAnimatorIK", 0);
        }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 p) => positions[goal] = p;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => positions.GetValueOrDefault(goal);
        public void SetIKRotation(AvatarIKGoal goal, Quaternion r) => rotations[goal] = r;
        public Quaternion GetIKRotation(AvatarIKGoal goal) => rotations.GetValueOrDefault(goal, Quaternion.identity);
        public void SetIKPositionWeight(AvatarIKGoal goal, float w) => positionWeights[goal] = w;
        public float GetIKPositionWeight(AvatarIKGoal goal) => positionWeights.GetValueOrDefault(goal);
        public void SetIKRotationWeight(AvatarIKGoal goal, float w) => rotationWeights[goal] = w;
        public float GetIKRotationWeight(AvatarIKGoal goal) => rotationWeights.GetValueOrDefault(goal);
        public void SetIKHintPosition(AvatarIKHint hint, Vector3 p) => positions[hint] = p;
        public Vector3 GetIKHintPosition(AvatarIKHint hint) => positions.GetValueOrDefault(hint);
        public void SetIKHintPositionWeight(AvatarIKHint hint, float w) => positionWeights[hint] = w;
        public float GetIKHintPositionWeight(AvatarIKHint hint) => positionWeights.GetValueOrDefault(hint);
        public void SetLookAtPosition(Vector3 p) => lookAtPosition = p;
        public void SetLookAtWeight(float w) => lookAtWeight = w;
    }

    public class AnimationState
    {
        public string name;
        public float time;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
    }
}
