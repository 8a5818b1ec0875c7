# `make test` builds the device stand-in, the library, the program and the tests, then runs the
# tests; `make run` builds the same and starts the program. Both need mono, gcc and the .NET SDK;
# without a display they run under Xvfb.
CONFIG  = Debug
PROGRAM = DalbeRen/bin/$(CONFIG)/net48
TESTS   = tests/bin/$(CONFIG)/net48
XUNIT   = $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
GUI     = $(if $(DISPLAY),,xvfb-run -a)
# The program's paths are written with backslashes.
export MONO_IOMAP = all

build:
	dotnet build tests/JallaRia.Tests.csproj -c $(CONFIG)
	gcc -shared -fPIC -Wall -O2 -o $(PROGRAM)/libJallaRiaSdk.so stubs/jallaria_sdk.c -lm
	cp $(PROGRAM)/libJallaRiaSdk.so $(TESTS)/

# Mono can crash when it unloads an app domain that has used Windows Forms, so the tests run in
# the runner's own domain.
test: build
	$(GUI) mono $(XUNIT) $(TESTS)/JallaRia.Tests.dll -noshadow -parallel none -appdomains denied

run: build
	cd $(PROGRAM) && $(GUI) mono DalbeRen.exe

.PHONY: build test run
