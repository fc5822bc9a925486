namespace System.Diagnostics.Contracts
{
    /// <summary>
    /// Contract failure kind that caused the failure.
    /// </summary>
    public enum ContractFailureKind
    {
        /// <summary>
        /// To set the precondition.
        /// </summary>
        Precondition,
        /// <summary>
        /// To set the post condition
        /// </summary>
        Postcondition,
        /// <summary>
        /// To set the post condition on exception
        /// </summary>
        PostconditionOnException,
        /// <summary>
        /// To set the contract invariant.
        /// </summary>
        Invariant,
        /// <summary>
        /// To set the code assertion.
        /// </summary>
        Assert,
        /// <summary>
        /// To set the control flow analysis assumptions.
        /// </summary>
        Assume
    }
}
