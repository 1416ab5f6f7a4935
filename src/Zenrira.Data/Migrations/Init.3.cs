using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Zenrira.Data.Migrations;

/// <inheritdoc />
public partial class Init : Migration {
}
