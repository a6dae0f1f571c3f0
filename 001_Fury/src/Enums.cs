namespace Fury
{
    ///<summary>
    /// Current state of the game
    ///</summary>
    public enum GameStates
    {
        Menu,
        Lobby,
        Loading,
        Playing,
    }

    public enum CommanderTypes
    {
        /// <summary>
        /// This is a computer commander
        /// </summary>
        Computer,
        /// <summary>
        /// This is a player commander
        /// </summary>
        Player,
        /// <summary>
        /// This is an open slot for either a computer or player commander
        /// </summary>
        Both,
    }
    ///<summary>
    /// Indices that each commander can have.
    ///</summary>
    public enum CommanderIndices
    {
        /// <summary>
        /// Zero-based, so One is stored as 0; there are 32 slots in all.
        /// </summary>
        One = 0,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Eleven,
        Twelve,
        Thirteen,
        Fourteen,
        Fifteen,
        Sixteen,
        Seventeen,
        Eighteen,
        Nineteen,
        Twenty,
        TwentyOne,
        TwentyTwo,
        TwentyThree,
        TwentyFour,
        TwentyFive,
        TwentySix,
        TwentySeven,
        TwentyEight,
        TwentyNine,
        Thirty,
        ThirtyOne,
        ThirtyTwo,
    }

    /// <summary>
    /// Current state of the unit
    /// </summary>
    public enum UnitStates
    {
        /// <summary>
        /// Unit is being frozen or is loaded in the editor
        /// </summary>
        UnloadedOrEditor,
        /// <summary>
        /// Unit is being initialized... 
        /// </summary>
        Initializing,
        /// <summary>
        /// Unit is awaiting a new command/instruction
        /// </summary>
        Idle,
        /// <summary>
        /// Unit is attacking another unit.
        /// </summary>
        AttackingUnit,
        /// <summary>
        /// Unit is moving to a position
        /// </summary>
        MovingToPosition,
        /// <summary>
        /// Unit is moving to attack a target
        /// </summary>
        MovingToTarget,
        /// <summary>
        /// Unit is casting an ability 
        /// </summary>
        CastingAbility,
    }

    /// <summary>
    /// Type of order being given. All apply only to units... unless else indicated.
    /// "ToUnit" requires a target to be set, "ToPosition"... requires a position... 
    /// </summary>
    public enum OrderTypes
    {
        /// <summary>
        /// To a unit...
        /// </summary>
        ToUnit,
        /// <summary>
        /// To a position
        /// </summary>
        ToPosition,
        /// <summary>
        /// Cast ability...
        /// </summary>
        ToCast,
    }

    ///<summary>
    /// Permissions for RPC-based functionality. 
    ///</summary>
    public enum RPCPermissions
    {
        /// <summary>
        /// Owner of the unit can call 
        /// </summary>
        Owner = 1,
        /// <summary>
        /// Server...
        /// </summary>
        Server = 2,
    }

    ///<summary>
    /// Describes the current state of animation playing on a given model.
    ///</summary>
    public enum AnimationStates
    {
        /// <summary>
        /// The unit is playing a custom animation.
        /// </summary>
        Custom,
        /// <summary>
        /// The unit is playing the "idle" animation, if defined.
        /// </summary>
        Idle, 
        /// <summary>
        /// The unit is playing the "move" animation, if defined.
        /// </summary>
        Move,
        /// <summary>
        /// The unit is playing the "death" animation, if defined. If no death animation is defined, nothing will be displayed.
        /// </summary>
        Death,
        /// <summary>
        /// The unit is playing the "attack" animation, if defined.
        /// </summary>
        Attack,
    }
}

namespace Fury.General
{
    public delegate void Action();
    public delegate void Action<T>(T t);
}
