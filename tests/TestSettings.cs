using Xunit;

// The programs' settings files (Cy.config, logs) sit beside the test dll and are shared by the
// code under test, so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
